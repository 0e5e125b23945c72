using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Validation
{
    /// <summary>
    /// A validator built from rules that a subclass adds in its constructor. Each rule returns null
    /// when it passes, or the message to show when it fails.
    /// </summary>
    public abstract class MobileValidatorBase<TModel> : IMobileValidator<TModel>
    {
        private readonly List<string> _dependentProperties = new List<string>();
        private readonly Dictionary<string, List<Func<TModel, string>>> _rules = new Dictionary<string, List<Func<TModel, string>>>();
        private readonly List<string> _validatedProperties = new List<string>();

        public IReadOnlyList<string> ValidatedProperties => _validatedProperties;

        public IReadOnlyList<string> DependentProperties => _dependentProperties;

        public string Validate(TModel model, string propertyName)
        {
            if (propertyName == null || !_rules.TryGetValue(propertyName, out var rules))
            {
                return null;
            }

            foreach (var rule in rules)
            {
                var message = rule(model);
                if (message != null)
                {
                    return message;
                }
            }

            return null;
        }

        public IReadOnlyDictionary<string, string> ValidateAll(TModel model)
        {
            var errors = new Dictionary<string, string>();
            foreach (var propertyName in _validatedProperties)
            {
                var message = Validate(model, propertyName);
                if (message != null)
                {
                    errors.Add(propertyName, message);
                }
            }

            return errors;
        }

        /// <summary>
        /// Adds a rule of <paramref name="propertyName"/>; it runs after the rules added before it.
        /// </summary>
        protected void AddRule(string propertyName, Func<TModel, string> rule)
        {
            if (!_rules.TryGetValue(propertyName, out var rules))
            {
                rules = new List<Func<TModel, string>>();
                _rules.Add(propertyName, rules);
                _validatedProperties.Add(propertyName);
            }

            rules.Add(rule);
        }

        /// <summary>
        /// Names a property whose change makes every rule run again.
        /// </summary>
        protected void AddDependentProperty(string propertyName)
        {
            if (!_dependentProperties.Contains(propertyName))
            {
                _dependentProperties.Add(propertyName);
            }
        }
    }
}
