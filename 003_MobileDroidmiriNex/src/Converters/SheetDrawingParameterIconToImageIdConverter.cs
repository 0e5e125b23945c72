/*
 * Maps each drawing-settings icon kind to its drawable id with a switch in which every named case
 * returns directly, and any value not listed throws ArgumentOutOfRangeException instead of falling
 * back to a default image. Several kinds share a drawable, so a drawable id cannot be mapped back
 * to a single icon kind.
 */
using System;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class SheetDrawingParameterIconToImageIdConverter : ValueConverter<SheetDrawingParameterIcon, int>
    {
        /// <summary>
        /// Single shared instance; the private constructor below keeps it the only one.
        /// </summary>
        public static readonly SheetDrawingParameterIconToImageIdConverter Instance = new SheetDrawingParameterIconToImageIdConverter();

        private SheetDrawingParameterIconToImageIdConverter() {}

        /// <summary>
        /// Only the value is used; the binding parameter is ignored.
        /// </summary>
        protected override int TypedConvert(SheetDrawingParameterIcon value, object parameter)
        {
            switch (value)
            {
                // The three horizontal and three vertical alignment kinds map one to one onto the
                // ic_horizontal_* and ic_vertical_* drawables.
                case SheetDrawingParameterIcon.HorizontalAlignmentCenter:
                {
                    return Resource.Drawable.ic_horizontal_center;
                }

                case SheetDrawingParameterIcon.HorizontalAlignmentLeft:
                {
                    return Resource.Drawable.ic_horizontal_left;
                }

                case SheetDrawingParameterIcon.HorizontalAlignmentRight:
                {
                    return Resource.Drawable.ic_horizontal_right;
                }

                case SheetDrawingParameterIcon.VerticalAlignmentBottom:
                {
                    return Resource.Drawable.ic_vertical_bottom;
                }

                case SheetDrawingParameterIcon.VerticalAlignmentCenter:
                {
                    return Resource.Drawable.ic_vertical_center;
                }

                case SheetDrawingParameterIcon.VerticalAlignmentTop:
                {
                    return Resource.Drawable.ic_vertical_top;
                }

                // Fibonacci kinds are spread through the switch: sequences and time zones are
                // here, and extension, fan and retracement come further down, each with its own
                // drawable.
                case SheetDrawingParameterIcon.FibonacciSequences:
                {
                    return Resource.Drawable.ic_fibonacci_sequences;
                }

                case SheetDrawingParameterIcon.FibonacciTimeZones:
                {
                    return Resource.Drawable.ic_fibonacci_time_zones;
                }

                case SheetDrawingParameterIcon.Only:
                {
                    return Resource.Drawable.ic_only;
                }

                // Bidirectional and the four compass directions map to arrow drawables named after
                // them.
                case SheetDrawingParameterIcon.Bidirectional:
                {
                    return Resource.Drawable.ic_bidirectional_arrow;
                }

                case SheetDrawingParameterIcon.NorthEast:
                {
                    return Resource.Drawable.ic_northeast_arrow;
                }

                case SheetDrawingParameterIcon.NorthWest:
                {
                    return Resource.Drawable.ic_northwest_arrow;
                }

                case SheetDrawingParameterIcon.SouthEast:
                {
                    return Resource.Drawable.ic_southeast_arrow;
                }

                case SheetDrawingParameterIcon.SouthWest:
                {
                    return Resource.Drawable.ic_southwest_arrow;
                }

                // Complete and the counts One to Four use their own drawables; the order of the
                // cases does not affect the result, since each returns at once.
                case SheetDrawingParameterIcon.Complete:
                {
                    return Resource.Drawable.ic_complete;
                }

                case SheetDrawingParameterIcon.Four:
                {
                    return Resource.Drawable.ic_four;
                }

                case SheetDrawingParameterIcon.One:
                {
                    return Resource.Drawable.ic_one;
                }

                case SheetDrawingParameterIcon.Three:
                {
                    return Resource.Drawable.ic_three;
                }

                case SheetDrawingParameterIcon.Two:
                {
                    return Resource.Drawable.ic_two;
                }

                case SheetDrawingParameterIcon.HalfCircle:
                {
                    return Resource.Drawable.ic_half_circle;
                }

                case SheetDrawingParameterIcon.QuarterCircle:
                {
                    return Resource.Drawable.ic_quarter_circle;
                }

                // Ellipse1, Ellipse2 and Ellipse3 reuse ic_one, ic_two and ic_three, the same ids
                // returned for One, Two and Three, so a caller cannot tell these pairs apart by
                // drawable id.
                case SheetDrawingParameterIcon.Ellipse1:
                {
                    return Resource.Drawable.ic_one;
                }

                case SheetDrawingParameterIcon.Ellipse2:
                {
                    return Resource.Drawable.ic_two;
                }

                case SheetDrawingParameterIcon.Ellipse3:
                {
                    return Resource.Drawable.ic_three;
                }

                case SheetDrawingParameterIcon.DepthOfMarket:
                {
                    return Resource.Drawable.ic_depth_of_market;
                }

                case SheetDrawingParameterIcon.FibonacciExtension:
                {
                    return Resource.Drawable.ic_fibonacci_extension;
                }

                case SheetDrawingParameterIcon.FibonacciFan:
                {
                    return Resource.Drawable.ic_fibonacci_fan;
                }

                case SheetDrawingParameterIcon.FibonacciRetracement:
                {
                    return Resource.Drawable.ic_fibonacci_retracement;
                }

                // Gann45 and the polygon and rectangle shapes below each have a single drawable.
                case SheetDrawingParameterIcon.Gann45:
                {
                    return Resource.Drawable.ic_gann_45;
                }

                case SheetDrawingParameterIcon.Pentagon:
                {
                    return Resource.Drawable.ic_pentagon;
                }

                case SheetDrawingParameterIcon.Triangle:
                {
                    return Resource.Drawable.ic_triangle;
                }

                // Hexagon uses the drawable spelled ic_hexogan; the generated id must match the
                // resource name exactly, or the build fails.
                case SheetDrawingParameterIcon.Hexagon:
                {
                    return Resource.Drawable.ic_hexogan;
                }

                case SheetDrawingParameterIcon.Rectangle:
                {
                    return Resource.Drawable.ic_rectangle;
                }

                case SheetDrawingParameterIcon.Square:
                {
                    return Resource.Drawable.ic_square;
                }

                // None has an explicit crossed-circle icon, so it does not reach the throwing
                // default.
                case SheetDrawingParameterIcon.None:
                {
                    return Resource.Drawable.ic_crossed_circle;
                }

                // Reached for values outside the enum's listed names, for example an integer cast
                // to SheetDrawingParameterIcon, and for any enum member without a case here.
                default:
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
                }
            }
        }
    }
}
