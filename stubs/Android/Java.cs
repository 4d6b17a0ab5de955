// Stand-in for the Java.* bindings of Mono.Android (Java.Lang, Java.IO, Java.Util), because Mono.Android
// cannot be had on this machine: plain managed code with only the members the app uses. There is no JVM:
// Java.Lang.Object is an ordinary base class that can wrap a .NET value (a string, say).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Android.Runtime
{
    /// <summary>Marks a bound Java object (here: any Java.Lang.Object).</summary>
    public interface IJavaObject : IDisposable
    {
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    /// <summary>The designer pieces call this from their static constructors; ids need no fixing here.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Java.Lang
{
    /// <summary>Text (its ToString is the text).</summary>
    public interface ICharSequence : Android.Runtime.IJavaObject
    {
    }

    public class Object : Android.Runtime.IJavaObject
    {
        internal object Wrapped;

        public Object()
        {
        }

        internal Object(object wrapped)
        {
            Wrapped = wrapped;
        }

        /// <summary>Wraps a .NET value as Xamarin does when it crosses into Java (strings keep their text).</summary>
        internal static Object Wrap(object value)
        {
            if (value == null)
                return null;
            if (value is Object o)
                return o;
            return new Object(value);
        }

        /// <summary>The .NET value behind a wrapper, or the object itself.</summary>
        internal static object Unwrap(Object o)
        {
            return o == null ? null : o.Wrapped ?? o;
        }

        public static implicit operator Object(string value)
        {
            return value == null ? null : new Object(value);
        }

        public static explicit operator string(Object value)
        {
            return value?.ToString();
        }

        public override string ToString()
        {
            return Wrapped != null ? Convert.ToString(Wrapped, CultureInfo.InvariantCulture) : base.ToString();
        }

        public override bool Equals(object obj)
        {
            if (Wrapped != null)
                return obj is Object o && o.Wrapped != null ? Wrapped.Equals(o.Wrapped) : Wrapped.Equals(obj);
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Wrapped != null ? Wrapped.GetHashCode() : base.GetHashCode();
        }

        static long lastHandle;
        IntPtr handle = new IntPtr(System.Threading.Interlocked.Increment(ref lastHandle));

        /// <summary>Like a JNI reference: non-zero until Dispose.</summary>
        public IntPtr Handle => handle;

        public void Dispose()
        {
            handle = IntPtr.Zero;
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public sealed class Class : Object
    {
        public Type Type { get; }

        Class(Type type)
        {
            Type = type;
        }

        internal string Name => Type.FullName;

        public static Class FromType(Type type)
        {
            return new Class(type);
        }
    }

    /// <summary>A Java exception; derives from System.Exception as in Xamarin.</summary>
    public class Throwable : System.Exception, Android.Runtime.IJavaObject
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        public Throwable(string message, System.Exception inner) : base(message, inner)
        {
        }

        public static Throwable FromException(System.Exception e)
        {
            return e as Throwable ?? new Throwable(e?.Message, e);
        }

        public void Dispose()
        {
        }
    }

    public class IllegalArgumentException : Throwable
    {
        public IllegalArgumentException()
        {
        }

        public IllegalArgumentException(string message) : base(message)
        {
        }
    }

    public class IllegalStateException : Throwable
    {
        public IllegalStateException(string message) : base(message)
        {
        }
    }

    public class ClassCastException : Throwable
    {
        public ClassCastException(string message) : base(message)
        {
        }
    }
}

namespace Java.IO
{
    /// <summary>A path on the machine's file system (the phone's storage lives under the data folder).</summary>
    public class File : Java.Lang.Object
    {
        readonly string path;

        public File(string pathname)
        {
            path = pathname ?? throw new ArgumentNullException(nameof(pathname));
        }

        public string AbsolutePath => System.IO.Path.GetFullPath(path);

        /// <summary>Permissions are not modelled; true when the file is there, as for the app's own files.</summary>
        public bool SetReadable(bool readable)
        {
            return System.IO.File.Exists(path) || System.IO.Directory.Exists(path);
        }

        public override string ToString()
        {
            return path;
        }
    }
}

namespace Java.Util
{
    public class Date : Java.Lang.Object
    {
        internal readonly DateTime Utc;

        public Date()
        {
            Utc = DateTime.UtcNow;
        }

        public override string ToString()
        {
            return Utc.ToLocalTime().ToString("ddd MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture);
        }
    }

    public sealed class Locale : Java.Lang.Object
    {
        readonly string tag;

        Locale(string tag)
        {
            this.tag = tag ?? "";
        }

        /// <summary>The phone's language setting (Phone.Locale, "en-US" unless the host changes it).</summary>
        public static Locale Default => new Locale(Android.StandIn.Phone.Locale);

        string Language => tag.Split('-', '_')[0].ToLowerInvariant();

        /// <summary>The language's name in that language, as Android's getDisplayLanguage gives it.</summary>
        public string DisplayLanguage
        {
            get
            {
                switch (Language)
                {
                    case "en": return "English";
                    case "es": return "español";
                    case "fr": return "français";
                    case "de": return "Deutsch";
                    case "pt": return "português";
                    default: return Language;
                }
            }
        }
    }
}

namespace Java.Util.Jar
{
    /// <summary>Only named by a `using static` in the app.</summary>
    public class Attributes : Java.Lang.Object
    {
    }
}

namespace Java.Util.Logging
{
    /// <summary>Only the namespace is imported by the app.</summary>
    public class Logger : Java.Lang.Object
    {
    }
}

namespace Org.Json
{
    /// <summary>Only the namespace is imported by the app.</summary>
    public class JSONObject : Java.Lang.Object
    {
    }
}

namespace Xamarin.Android.Net
{
    /// <summary>Only the namespace is imported by the app; networking is System.Net.Http.</summary>
    public class AndroidClientHandler : System.Net.Http.HttpClientHandler
    {
    }
}
