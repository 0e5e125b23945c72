using System.Collections.Generic;

namespace Mobile.ViewModels.Validation
{
    /// <summary>
    /// Checks a view model's input. A message is the error shown for a property; null means the
    /// property is valid.
    /// </summary>
    public interface IMobileValidator<in TModel>
    {
        /// <summary>
        /// The properties that have rules, in the order their first rule was added.
        /// </summary>
        IReadOnlyList<string> ValidatedProperties { get; }

        /// <summary>
        /// Properties with no rules of their own that the rules read: when one of them changes,
        /// every validated property is checked again.
        /// </summary>
        IReadOnlyList<string> DependentProperties { get; }

        /// <summary>
        /// Runs the rules of <paramref name="propertyName"/> in the order they were added and gives
        /// the message of the first that fails, or null when all pass or the property has none.
        /// </summary>
        string Validate(TModel model, string propertyName);

        /// <summary>
        /// The message of each validated property that fails, by property name.
        /// </summary>
        IReadOnlyDictionary<string, string> ValidateAll(TModel model);
    }
}
