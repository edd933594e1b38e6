/*
 * Keeps the behavior's own BindingContext equal to that of the element it is attached to, so
 * bindings declared on the behavior resolve against the element's context.
 */
using System;
using Xamarin.Forms;

namespace calsato.Behaviors.Base
{
    public class BindableBehavior<T> : Behavior<T> where T : BindableObject
    {
        T associatedObject = null;

        public T AssociatedObject
        {
            get => associatedObject;
            private set => associatedObject = value;
        }

        protected override void OnAttachedTo(T visualElement)
        {
            base.OnAttachedTo(visualElement);
            AssociatedObject = visualElement;

            // A null context is not copied, so the behavior keeps whatever context it already had.
            if (visualElement.BindingContext != null)
                BindingContext = visualElement.BindingContext;

            visualElement.BindingContextChanged += OnBindingContextChanged;
        }

        void OnBindingContextChanged(object sender, EventArgs e)
        {
            OnBindingContextChanged();
        }

        protected override void OnDetachingFrom(T view)
        {
            base.OnDetachingFrom(view);
            // The handler is removed before AssociatedObject is cleared, so later element context
            // changes no longer reach the override.
            view.BindingContextChanged -= OnBindingContextChanged;
            AssociatedObject = null;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            BindingContext = AssociatedObject.BindingContext;
        }
    }
}
