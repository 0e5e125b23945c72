using System;

namespace Common.Domain.Trading.Modify
{
    /// <summary>
    /// Which fields of a pending order a modification changes. Two instances with the same flags
    /// are equal, so that it can key a dictionary.
    /// </summary>
    public sealed class ModifiedOrderFields : IEquatable<ModifiedOrderFields>
    {
        #region Fields

        private readonly int _flags;

        #endregion

        public ModifiedOrderFields(bool isStopLossChanged, bool isTakeProfitChanged, bool isEntryPriceChanged,
            bool isExpirationDateChanged, bool isTrailingStopLossChanged, bool isVolumeChanged)
        {
            var flags = new[] { isStopLossChanged, isTakeProfitChanged, isEntryPriceChanged, isExpirationDateChanged, isTrailingStopLossChanged, isVolumeChanged };
            for (var i = 0; i < flags.Length; i++)
            {
                _flags |= flags[i] ? 1 << i : 0;
            }
        }

        #region Equality

        public bool Equals(ModifiedOrderFields other)
        {
            return other != null && other._flags == _flags;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ModifiedOrderFields);
        }

        public override int GetHashCode()
        {
            return _flags;
        }

        #endregion
    }
}
