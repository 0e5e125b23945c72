/*
 * Produces random notification ids.
 */
using Core.Framework.Extension.Random;

namespace Mobile.Droid.Infrastructure.Services
{
    public class NotificationIdGenerator : INotificationIdGenerator
    {
        private readonly IRandomNumbersService _randomNumbersService;

        public NotificationIdGenerator(IRandomNumbersService randomNumbersService)
        {
            _randomNumbersService = randomNumbersService;
        }

        /// <summary>
        /// Asks for a random value with bounds 0 and int.MaxValue - 1. Issued ids are not tracked,
        /// so a repeat is not ruled out.
        /// </summary>
        public int GenerateNotificationId()
        {
            return _randomNumbersService.GetNumberInclusive(0, int.MaxValue - 1);
        }
    }
}
