/*
 * A static TinyIoC container used for view model registration. RegisterSingleton maps an interface
 * to a concrete class, and that class is resolved as one shared instance.
 */
using calsato.TinyIoC;

namespace calsato.Data.ViewModel.Base
{
    public static partial class ViewModelLocator
    {
        /// <summary>
        /// Registration goes through this container.
        /// </summary>
        static TinyIoCContainer _container = new TinyIoCContainer();

        public static void RegisterSingleton<TInterface, T>() 
                        where TInterface: class 
                        where T: class, TInterface
                            => _container.Register<TInterface, T>().AsSingleton();
    }
}
