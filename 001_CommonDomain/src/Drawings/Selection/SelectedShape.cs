/*
 * Models which part of a drawing is selected as an immutable value. Each drawing kind has a typed
 * subclass that carries an enum naming the part, and the shared Nothing instance means no
 * selection. The base type compares references, so Nothing equals only itself. The generic
 * subclass compares the exact runtime type and the enum value. Selections with the same part on
 * different drawing kinds, such as SelectedBeam(Line) and SelectedFibonacciFan(Line), are
 * therefore never equal.
 */
using System.Collections.Generic;

namespace Common.Domain.Drawings.Selection
{
    /// <summary>
    /// The part of a drawing that is selected; <see cref="Nothing"/> when none is.
    /// </summary>
    public class SelectedShape
    {
        public static readonly SelectedShape Nothing = new SelectedShape();

        /// <summary>
        /// Two selections are equal when they are of the same kind and name the same part.
        /// </summary>
        public static bool operator ==(SelectedShape left, SelectedShape right)
        {
            // object.Equals returns true when both sides are null and false when only one is.
            // Otherwise it calls the virtual Equals of left, so the subclasses decide.
            return Equals(left, right);
        }

        public static bool operator !=(SelectedShape left, SelectedShape right)
        {
            return !Equals(left, right);
        }

        public override bool Equals(object obj)
        {
            // A plain SelectedShape names no part, so only the same instance is equal to it. This
            // keeps Nothing distinct from every typed selection, in both directions.
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            // Uses the identity hash, which matches the reference equality above.
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// A selected part of a drawing whose parts are named by <typeparamref name="TShape"/>.
    /// </summary>
    public abstract class SelectedShape<TShape> : SelectedShape
    {
        protected SelectedShape(TShape shape)
        {
            Value = shape;
        }

        public TShape Value { get; }

        public override bool Equals(object obj)
        {
            // This is an exact GetType match rather than an is check. SelectedText(Frame) and
            // SelectedEllipse(Frame) share RectangleSelectedShape yet stay unequal, while two
            // SelectedBeam(Line) objects are equal.
            return obj != null && obj.GetType() == GetType()
                   && EqualityComparer<TShape>.Default.Equals(Value, ((SelectedShape<TShape>)obj).Value);
        }

        public override int GetHashCode()
        {
            // The hash comes from the part alone, so different kinds with the same part get the
            // same hash but still compare unequal.
            return EqualityComparer<TShape>.Default.GetHashCode(Value);
        }
    }

    public sealed class SelectedBeam : SelectedShape<BeamSelectedShape>
    {
        public SelectedBeam(BeamSelectedShape shape) : base(shape)
        {
        }
    }

    public sealed class SelectedTriangle : SelectedShape<TriangleSelectedShape>
    {
        public SelectedTriangle(TriangleSelectedShape shape) : base(shape)
        {
        }
    }

    public sealed class SelectedText : SelectedShape<RectangleSelectedShape>
    {
        public SelectedText(RectangleSelectedShape shape) : base(shape)
        {
        }
    }

    public sealed class SelectedEllipse : SelectedShape<RectangleSelectedShape>
    {
        public SelectedEllipse(RectangleSelectedShape shape) : base(shape)
        {
        }
    }

    public sealed class SelectedRectangle : SelectedShape<RectangleSelectedShape>
    {
        public SelectedRectangle(RectangleSelectedShape shape) : base(shape)
        {
        }
    }

    public sealed class SelectedPitchfork : SelectedShape<PitchforkSelectedShape>
    {
        public SelectedPitchfork(PitchforkSelectedShape shape) : base(shape)
        {
        }
    }

    public sealed class SelectedFibonacciRetracement : SelectedShape<BeamSelectedShape>
    {
        public SelectedFibonacciRetracement(BeamSelectedShape shape) : base(shape)
        {
        }
    }

    public sealed class SelectedFibonacciExpansion : SelectedShape<FibonacciExpansionSelectedShape>
    {
        public SelectedFibonacciExpansion(FibonacciExpansionSelectedShape shape) : base(shape)
        {
        }
    }

    public sealed class SelectedEquidistantPriceChannel : SelectedShape<EquidistantPriceChannelSelectedShape>
    {
        public SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape shape) : base(shape)
        {
        }
    }

    public sealed class SelectedFibonacciArc : SelectedShape<BeamSelectedShape>
    {
        public SelectedFibonacciArc(BeamSelectedShape shape) : base(shape)
        {
        }
    }

    public sealed class SelectedFibonacciTimezones : SelectedShape<BeamSelectedShape>
    {
        public SelectedFibonacciTimezones(BeamSelectedShape shape) : base(shape)
        {
        }
    }

    public sealed class SelectedFibonacciFan : SelectedShape<BeamSelectedShape>
    {
        public SelectedFibonacciFan(BeamSelectedShape shape) : base(shape)
        {
        }
    }
}
