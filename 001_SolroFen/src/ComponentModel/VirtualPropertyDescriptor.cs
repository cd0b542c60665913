/*
 * Lets a binding or grid read a computed value of each TComponent as if it were a property with
 * the given name. GetValue casts the component and calls the getter, while every write is refused
 * and reset does nothing.
 */
using System;
using System.ComponentModel;

namespace SolroFen.ComponentModel
{
    /// <summary>
    /// A read-only property of TComponent that is not declared on it: its value comes from the
    /// getter.
    /// </summary>
    public class VirtualPropertyDescriptor<TComponent, TValue> : PropertyDescriptor
    {
        private readonly Func<TComponent, TValue> _getter;

        public VirtualPropertyDescriptor(string name, Func<TComponent, TValue> getter)
            : base(name, new Attribute[0])
        {
            _getter = getter;
        }

        public override Type ComponentType
        {
            get { return typeof(TComponent); }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(TValue); }
        }

        public override object GetValue(object component)
        {
            // The cast throws InvalidCastException when a component of another type is passed.
            return _getter((TComponent)component);
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException(Name + " is read-only.");
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            // Returning false tells designers and serializers that the value never needs to be
            // written out.
            return false;
        }
    }
}
