using System;

// ReSharper disable once CheckNamespace
namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// The step of a held button: it starts at StepSize and grows tenfold after each idle time of
    /// holding, until it would overflow.
    /// </summary>
    public sealed partial class MaterialIncrementableNumericControl
    {
        private void UpdateCurrentStepIfNeeded()
        {
            if (CurrentStep == 0)
            {
                CurrentStep = StepSize;
            }

            var triggersPerIdleTime = Math.Max(1, (int)(_idleTime.Ticks / _delayBetweenTriggers.Ticks));

            if (_isCurrentStepOverflow || _triggerCount % triggersPerIdleTime != 0)
            {
                return;
            }

            try
            {
                CurrentStep *= 10;
            }
            catch (OverflowException)
            {
                _isCurrentStepOverflow = true;
            }
        }
    }
}
