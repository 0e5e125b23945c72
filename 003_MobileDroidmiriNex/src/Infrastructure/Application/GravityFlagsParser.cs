using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Application
{
    /// <summary>
    /// Reads a gravity written in a layout attribute, such as "center_vertical|end"; an empty
    /// value gives no gravity.
    /// </summary>
    public static class GravityFlagsParser
    {
        public static GravityFlags Parse(string value)
        {
            var result = GravityFlags.NoGravity;

            if (string.IsNullOrEmpty(value))
            {
                return result;
            }

            foreach (var part in value.Split('|', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                result |= Enum.Parse<GravityFlags>(part.Replace("_", string.Empty), true);
            }

            return result;
        }
    }
}
