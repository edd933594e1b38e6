// The app's strings are the AppResource resources; some files name them AppResources.
global using AppResources = calsato.AppResource;
