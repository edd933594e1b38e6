using System;

namespace calsato.TinyIoC
{
    /// <summary>
    /// The container ViewModelLocator registers its types in: one factory per registered type,
    /// a new instance each time unless the registration is made a singleton.
    /// </summary>
    public sealed partial class TinyIoCContainer
    {
        private readonly SafeDictionary<Type, Func<object>> _registrations = new SafeDictionary<Type, Func<object>>();

        public RegisterOptions Register<RegisterType, RegisterImplementation>()
            where RegisterType : class
            where RegisterImplementation : class, RegisterType
        {
            Func<object> create = () => Activator.CreateInstance<RegisterImplementation>();
            _registrations[typeof(RegisterType)] = create;
            return new RegisterOptions(this, typeof(RegisterType), create);
        }

        public sealed class RegisterOptions
        {
            private readonly TinyIoCContainer _container;
            private readonly Type _registeredType;
            private readonly Func<object> _create;

            public RegisterOptions(TinyIoCContainer container, Type registeredType, Func<object> create)
            {
                _container = container;
                _registeredType = registeredType;
                _create = create;
            }

            /// <summary>
            /// Every resolve gives the one instance, made the first time.
            /// </summary>
            public RegisterOptions AsSingleton()
            {
                var instance = new Lazy<object>(_create);
                _container._registrations[_registeredType] = () => instance.Value;
                return this;
            }
        }
    }
}
