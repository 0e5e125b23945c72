/*
 * Resolves the add-funds amount validator from the copy scope and compares its result for a fixed
 * IAddFundsViewModel with the localized messages. The result is null when the amount passes, and
 * otherwise it is the message of the first rule that fails. The cases pin down the minimum set by
 * the currency digits, the exclusive upper bound, the available-funds limit and the order of the
 * checks.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Autofac.Core.Registration;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds;
using Mobile.ViewModels.Instrumentation.Threading;
using Xunit;
using ContainerBuilder = Core.Container.ContainerBuilder;

namespace Mobile.Tests.Copy
{
    public sealed class AddFundsAmountValidatorTests
    {
        /// <summary>
        /// The digit count stays fixed, so Refresh has nothing to do.
        /// </summary>
        internal sealed class Digits : ICalculatedField<int>
        {
            public Digits(int value) => Value = value;

            public int Value { get; }

            public void Refresh()
            {
            }
        }

        /// <summary>
        /// PropertyChanged is never raised, and null digits leave CurrencyDigitsViewModel null.
        /// </summary>
        internal sealed class AddFunds : IAddFundsViewModel
        {
            public AddFunds(decimal amount, decimal? availableFunds, int? digits)
            {
                Amount = amount;
                AvailableFunds = availableFunds;
                CurrencyDigitsViewModel = digits == null ? null : new Digits(digits.Value);
            }

            public event PropertyChangedEventHandler PropertyChanged;

            public decimal Amount { get; }

            public decimal? AvailableFunds { get; }

            public ICalculatedField<int> CurrencyDigitsViewModel { get; }
        }

        /// <summary>
        /// Resolves the validator the way the copy app does: from a scope that registers the
        /// "Copy" exports over a container of the unkeyed ones.
        /// </summary>
        private static string Validate(decimal amount, decimal? availableFunds, int? digits)
        {
            var assembly = typeof(AddFundsAmountValidator).Assembly;
            var builder = new ContainerBuilder();
            builder.RegisterExports(assembly);
            using var container = builder.Build();
            using var copy = container.BeginLifetimeScope(scope => scope.RegisterExports(assembly, "Copy"));

            // The invariant culture makes amounts format as 100.50 and 1,000 on any machine, and
            // the finally block restores the previous culture even when validation throws.
            var previousCulture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                return copy.Resolve<IAddFundsAmountValidator>().Validate(new AddFunds(amount, availableFunds, digits), nameof(IAddFundsViewModel.Amount));
            }
            finally
            {
                CultureInfo.CurrentCulture = previousCulture;
            }
        }

        /// <summary>
        /// The templates are filled with amounts that are already formatted, so they match only if
        /// the validator formats them the same way.
        /// </summary>
        private static string AtLeast(string amount) => string.Format(MobileStrings.TheAmountMustBeEqualOrGreaterThan_0_, amount);

        private static string AtMost(string amount) => string.Format(MobileStrings.TheAmountMustBeLessOrEqualThan_0_, amount);

        private static string NotEnoughFunds(string amount) => string.Format(MobileStrings.NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_, amount);

        [Fact]
        public void TheValidatorIsExportedOnlyToTheCopyScopeAndRerunsWhenAvailableFundsChange()
        {
            var assembly = typeof(AddFundsAmountValidator).Assembly;
            var builder = new ContainerBuilder();
            builder.RegisterExports(assembly);
            using var container = builder.Build();
            using var copy = container.BeginLifetimeScope(scope => scope.RegisterExports(assembly, "Copy"));

            // Only the "Copy" keyed exports register the validator, so the root container cannot
            // resolve it.
            Assert.Throws<ComponentNotRegisteredException>(() => container.Resolve<IAddFundsAmountValidator>());
            var validator = copy.Resolve<IAddFundsAmountValidator>();
            Assert.Equal(new[] { nameof(IAddFundsViewModel.Amount) }, validator.ValidatedProperties);
            Assert.Equal(new[] { nameof(IAddFundsViewModel.AvailableFunds) }, validator.DependentProperties);
            // A zero amount with zero funds and two digits gives no errors.
            Assert.Empty(validator.ValidateAll(new AddFunds(0, 0, 2)));
        }

        /// <summary>
        /// Attribute arguments cannot be decimal, so the cases come as doubles and are cast. Zero
        /// passes even though 0.009 fails below, and 21474835.99 sits just under the rejected
        /// 21474836.
        /// </summary>
        [Theory]
        [InlineData(0, null, 2)]
        [InlineData(1, null, null)]
        [InlineData(21474835.99, null, 2)]
        [InlineData(50, 100.5, 0)]
        public void AmountsWithinTheRulesPass(double amount, double? availableFunds, int? digits)
        {
            Assert.Null(Validate((decimal)amount, (decimal?)availableFunds, digits));
        }

        [Theory]
        [InlineData(0.009, 2, "0.01")]
        [InlineData(0.5, null, "1")]
        public void TheMinimumIsOneUnitOfTheLastCurrencyDigit(double amount, int? digits, string minimum)
        {
            // The minimum is one unit of the last digit: 0.01 with two digits, and 1 with no
            // digits.
            Assert.Equal(AtLeast(minimum), Validate((decimal)amount, null, digits));
        }

        [Fact]
        public void TheUpperBoundIsExclusive()
        {
            Assert.Equal(MobileStrings.Copy_TheAmountExceedsTheMaxAllowedValue, Validate(21474836m, null, 2));
        }

        [Fact]
        public void NoMoreThanTheAvailableFundsShownWithTheCurrencyDigits()
        {
            // The funds limit is shown with the currency digits, so 100.5 with two digits reads
            // 100.50.
            Assert.Equal(AtMost("100.50"), Validate(150m, 100.5m, 2));
            Assert.Equal(AtMost("1,000"), Validate(1001m, 1000m, 0));
        }

        [Fact]
        public void FundsBelowTheMinimumFailWhateverTheAmount()
        {
            // Funds below the minimum fail even when the amount is otherwise valid: 0.001 against
            // a minimum of 0.01, and -3 against a minimum of 1.
            Assert.Equal(NotEnoughFunds("0.01"), Validate(5m, 0.001m, 2));
            Assert.Equal(NotEnoughFunds("1"), Validate(5m, -3m, null));
        }

        [Fact]
        public void RulesRunInOrderAndTheFirstFailureIsShown()
        {
            // The amount minimum is checked before the funds, and the upper bound is checked
            // before the available-funds limit.
            Assert.Equal(AtLeast("0.01"), Validate(0.001m, 0.001m, 2));
            Assert.Equal(MobileStrings.Copy_TheAmountExceedsTheMaxAllowedValue, Validate(30000000m, 10m, 2));
        }
    }
}
