namespace calsato.Utility
{
    /// <summary>
    /// The app's registrations with outside services.
    /// </summary>
    public static class ApiKeys
    {
        // The app's client (application) id in the Azure AD B2C tenant
        public static readonly string B2CClientID = "2f1c6d7e-5a4b-4c3d-9e8f-0a1b2c3d4e5f";
    }
}
