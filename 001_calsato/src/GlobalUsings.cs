// The app's strings are the AppResource resources; some files name them AppResources or Lang.
global using AppResources = calsato.AppResource;
global using Lang = calsato.AppResource;
