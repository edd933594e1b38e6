/*
 * Raises a change notification for a property named by a lambda such as () => IsBusy, but only
 * when this object's runtime type has a readable property of that name.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using Xamarin.Forms;

namespace calsato.Data.ViewModel.Base
{
    public class ExtendedBindableObject : BindableObject
    {
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            // The lambda body must be a member access, or this cast throws outside the try.
            var name = ((MemberExpression) property.Body).Member.Name
                .Substring(((MemberExpression) property.Body).Member.Name.LastIndexOf('.') + 1);

            var isReal = false;

            try
            {
                // An unknown name makes the lookup return null, so the exception is swallowed and
                // no event is raised.
                isReal = GetType().GetRuntimeProperty(name).CanRead;
            }
            catch (Exception)
            {
                // ignored
            }

            if (isReal)
                OnPropertyChanged(name);
        }
    }
}
