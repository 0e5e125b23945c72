using System.Reflection;

namespace Core.Binding.Bindings.Source
{
    /// <summary>
    /// One step of a source path: a property or field, or an indexer read with fixed arguments
    /// (vm.Errors["Volume"]).
    /// </summary>
    public sealed class MvxSourceStep
    {
        #region Fields

        private readonly object[] _indexArguments;
        private readonly MemberInfo _member;

        #endregion

        #region Constructors

        public MvxSourceStep(MemberInfo member, object[] indexArguments = null)
        {
            _member = member;
            _indexArguments = indexArguments;
        }

        #endregion

        /// <summary>
        /// The name that the owner raises in PropertyChanged when this step's value changes; an
        /// indexer raises "Item[]".
        /// </summary>
        public string Name => _indexArguments == null ? _member.Name : "Item[]";

        #region Public Methods

        public object GetValue(object owner)
        {
            return _member is FieldInfo field ? field.GetValue(owner) : ((PropertyInfo)_member).GetValue(owner, _indexArguments);
        }

        /// <summary>
        /// Sets the value, fitted to the member's type. A property that its declaring interface
        /// only reads is set through the owner's own class when that class can write it.
        /// </summary>
        public void SetValue(object owner, object value)
        {
            if (_member is FieldInfo field)
            {
                field.SetValue(owner, MvxValueConversion.ToType(value, field.FieldType));
                return;
            }

            var property = (PropertyInfo)_member;
            if (!property.CanWrite && _indexArguments == null)
            {
                property = owner.GetType().GetProperty(property.Name) ?? property;
            }

            property.SetValue(owner, MvxValueConversion.ToType(value, property.PropertyType), _indexArguments);
        }

        #endregion
    }
}
