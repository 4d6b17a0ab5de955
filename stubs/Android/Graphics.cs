// Stand-in for the Android platform's Android.Graphics and Android.Text namespaces (Mono.Android cannot be had
// on this machine): colours that round-trip their ints, drawables that remember their colour or resource,
// bitmaps that carry bytes, text spans and filters. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.StandIn;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public int ToArgb() => argb;

        public static Color Transparent => new Color(0);

        public static implicit operator int(Color c) => c.argb;

        public static bool operator ==(Color a, Color b) => a.argb == b.argb;

        public static bool operator !=(Color a, Color b) => a.argb != b.argb;

        public bool Equals(Color other) => argb == other.argb;

        public override bool Equals(object obj) => obj is Color c && c.argb == argb;

        public override int GetHashCode() => argb;

        public override string ToString() => "#" + ((uint)argb).ToString("X8");
    }

    public class Paint : Java.Lang.Object
    {
        public Typeface Typeface { get; private set; }

        public Typeface SetTypeface(Typeface typeface)
        {
            Typeface = typeface;
            return typeface;
        }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public sealed class Mode : Java.Lang.Object
        {
            readonly string name;

            Mode(string name)
            {
                this.name = name;
            }

            public static Mode SrcIn { get; } = new Mode("SRC_IN");

            public override string ToString() => name;
        }
    }

    /// <summary>Fonts are inert: a typeface only remembers its name.</summary>
    public class Typeface : Java.Lang.Object
    {
        internal readonly string Name;

        Typeface(string name)
        {
            Name = name;
        }

        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path) => new Typeface(path);

        public override string ToString() => Name;
    }

    /// <summary>An image is the bytes it was made from (a photo file, say); compressing writes them unchanged.</summary>
    public class Bitmap : Java.Lang.Object, Android.OS.IParcelable
    {
        internal readonly byte[] Bytes;

        internal Bitmap(byte[] bytes)
        {
            Bytes = bytes ?? new byte[0];
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            stream.Write(Bytes, 0, Bytes.Length);
            return true;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            readonly string name;

            CompressFormat(string name)
            {
                this.name = name;
            }

            public static CompressFormat Png { get; } = new CompressFormat("PNG");

            public static CompressFormat Webp { get; } = new CompressFormat("WEBP");

            public override string ToString() => name;
        }
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            return new Bitmap(data.Skip(offset).Take(length).ToArray());
        }

    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        /// <summary>The drawable resource it came from, or 0.</summary>
        internal int ResourceId;

        /// <summary>The tint set with SetColorFilter (nothing is drawn with it).</summary>
        internal Color? Tint;

        public void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
            Tint = color;
        }

        /// <summary>What a resource id stands for: a colour gives a ColorDrawable, a drawable file whose root is
        /// &lt;animation-list&gt; an AnimationDrawable, any other drawable a plain Drawable.</summary>
        internal static Drawable FromResource(Context context, int id)
        {
            var (kind, name) = Phone.Res.Find(id);
            if (kind == "Color")
                return new ColorDrawable(new Color(Phone.Res.Color(name) ?? throw new Android.Content.Res.Resources.NotFoundException("Color resource " + name + " has no value")));
            if (name == null)
                throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            var root = Phone.Res.File("drawable", name);
            Drawable d = root?.Name.LocalName == "animation-list" ? new AnimationDrawable() : new Drawable();
            d.ResourceId = id;
            return d;
        }

        /// <summary>An android:background value: a colour (#hex, @color/x) or @drawable/x.</summary>
        internal static Drawable FromAttribute(Context context, string value)
        {
            if (value.StartsWith("#", StringComparison.Ordinal) || value.StartsWith("@color/", StringComparison.Ordinal) || value.StartsWith("@android:color/", StringComparison.Ordinal))
            {
                int? argb = Phone.Res.ParseColor(value);
                return argb == null ? new Drawable() : new ColorDrawable(new Color(argb.Value));
            }
            int id = Phone.Res.IdOfReference(value);
            if (id != 0)
                return FromResource(context, id);
            if (value.StartsWith("@drawable/", StringComparison.Ordinal))
                return Phone.Res.File("drawable", value.Substring(10))?.Name.LocalName == "animation-list" ? new AnimationDrawable() : new Drawable();
            return new Drawable();
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    /// <summary>Animations are inert.</summary>
    public class AnimationDrawable : Drawable
    {
        public void Start()
        {
        }
    }
}

namespace Android.Text
{
    public static class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
    }

    public interface IInputFilter : Android.Runtime.IJavaObject
    {
    }

    /// <summary>Text set on a view is cut to this length, as Android's filter does.</summary>
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max)
        {
            Max = max;
        }

        internal readonly int Max;
    }

    public interface IEditable : Java.Lang.ICharSequence
    {
    }

    [Flags]
    public enum SpanTypes
    {
        ExclusiveExclusive = 33
    }

    /// <summary>Text with spans (fonts, colours) that only the drawing would use.</summary>
    public class SpannableString : Java.Lang.Object, Java.Lang.ICharSequence
    {
        readonly string text;
        internal readonly List<(Java.Lang.Object What, int Start, int End)> Spans = new List<(Java.Lang.Object, int, int)>();

        public SpannableString(string source)
        {
            text = source ?? "";
        }

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            Spans.Add((what, start, end));
        }

        public override string ToString() => text;
    }

    public class SpannableStringBuilder : SpannableString, IEditable
    {
        public SpannableStringBuilder(string text) : base(text)
        {
        }
    }

    public class TextPaint : Android.Graphics.Paint
    {
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; }
    }
}

// Namespaces the app imports without using a type from them; each needs one type to exist.
namespace Android.Text.Method
{
    public class PasswordTransformationMethod : Java.Lang.Object
    {
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
        public abstract void UpdateDrawState(TextPaint tp);
    }

    public abstract class MetricAffectingSpan : CharacterStyle
    {
        public abstract void UpdateMeasureState(TextPaint textPaint);
    }
}

namespace Android.Text.Util
{
    public class Linkify : Java.Lang.Object
    {
    }
}
