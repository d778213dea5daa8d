// Stand-in for the Android framework members that 003 calls: application and activity, context,
// assets (003's Assets folder), views and widgets that hold their text and visibility, and the
// layout inflater that builds views from 003's Resources/layout files with the ids of its
// Resource class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.All)]
    public class PreserveAttribute : Attribute
    {
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer,
        TransferLocalRef,
        TransferGlobalRef
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public enum BuildVersionCodes
    {
        JellyBean = 16,
        Lollipop = 21,
        Q = 29
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// This stub always reports Q (29), while on a device SdkInt gives that device's API
            /// level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Portrait = 1,
        Sensor = 4
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        /// <summary>
        /// The app's Assets folder, copied beside its assembly.
        /// </summary>
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Android.App.Application.AppDirectory, "Assets", fileName));
    }

    public class Resources : Java.Lang.Object
    {
        public AssetManager Assets { get; } = new AssetManager();
    }
}

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        private static readonly Res.Resources _resources = new Res.Resources();

        public Res.Resources Resources => _resources;
        public Res.AssetManager Assets => _resources.Assets;
    }
}

namespace Android.App
{
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Runtime;

    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Application : Context
    {
        public Application()
        {
        }

        /// <summary>
        /// This stub ignores both arguments; on Android the constructor wraps the Java object the
        /// handle refers to.
        /// </summary>
        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public static Context Context { get; private set; }

        /// <summary>
        /// Where the app's assembly, with its Assets and Resources folders, lies.
        /// </summary>
        public static string AppDirectory { get; private set; }

        /// <summary>
        /// What Android does when it starts the app's process: the application object becomes
        /// the app's context.
        /// </summary>
        public static void Attach(Application application)
        {
            Context = application;
            AppDirectory = Path.GetDirectoryName(application.GetType().Assembly.Location);
        }

        public virtual void OnCreate()
        {
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        public Android.Graphics.Drawables.Drawable Icon { get; private set; }

        public void SetIcon(Android.Graphics.Drawables.Drawable icon) => Icon = icon;
    }

    public class Activity : Context
    {
        public ActionBar ActionBar { get; } = new ActionBar();
        public ScreenOrientation RequestedOrientation { get; set; }
        public Android.Views.LayoutInflater LayoutInflater { get; } = new Android.Views.LayoutInflater();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        /// <summary>
        /// What Android does when it starts the activity.
        /// </summary>
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        /// <summary>
        /// What Android does when the user leaves the activity: it is paused, then stopped.
        /// </summary>
        public void PerformLeave()
        {
            OnPause();
            OnStop();
        }

        /// <summary>
        /// What Android does when the user opens the stopped activity again: it is restarted,
        /// then resumed.
        /// </summary>
        public void PerformReturn()
        {
            OnRestart();
            OnResume();
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb)
        {
            Argb = argb;
        }

        public int Argb { get; }

        public int ToArgb() => Argb;
    }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface Default { get; } = new Typeface { Name = "default" };

        public string Name { get; private set; }

        /// <summary>
        /// A missing asset throws the FileNotFoundException of File.OpenRead here, whereas Android
        /// throws Java.Lang.RuntimeException.
        /// </summary>
        public static Typeface CreateFromAsset(Content.Res.AssetManager assets, string path)
        {
            // Android throws for a missing font asset, like this.
            using (assets.Open(path))
            {
                return new Typeface { Name = path };
            }
        }

        public static Typeface CreateFromFile(string path) =>
            File.Exists(path) ? new Typeface { Name = path } : throw new Java.Lang.RuntimeException("native typeface cannot be made");
    }

    public class Bitmap : Java.Lang.Object
    {
        public string Name { get; set; }
    }
}

namespace Java.Lang
{
    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class GradientDrawable : Drawable
    {
        public enum Orientation
        {
            TopBottom,
            LeftRight
        }

        /// <summary>
        /// This stub ignores the orientation argument; Android's GradientDrawable draws its colours
        /// along it.
        /// </summary>
        public GradientDrawable(Orientation orientation, int[] colors)
        {
            Colors = colors;
        }

        public int[] Colors { get; }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px,
        Dip,
        Sp
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 1,
        ClassNumber = 2
    }
}

namespace Android.Text.Method
{
    public interface ITransformationMethod
    {
    }
}

namespace Android.Views
{
    using Android.Graphics.Drawables;

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterVertical = 16
    }

    public class View : Java.Lang.Object
    {
        private readonly Dictionary<int, Java.Lang.Object> _tags = new Dictionary<int, Java.Lang.Object>();

        /// <summary>
        /// A view built here without an id has Id 0, whereas on Android it has View.NO_ID, which is
        /// -1.
        /// </summary>
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public string ContentDescription { get; set; }
        public Drawable Background { get; set; }

        public void SetBackgroundDrawable(Drawable drawable) => Background = drawable;

        public void SetTag(int key, Java.Lang.Object tag) => _tags[key] = tag;

        public Java.Lang.Object GetTag(int key) => _tags.TryGetValue(key, out var tag) ? tag : null;

        /// <summary>
        /// This view or the first of its descendants with the id, as Android looks it up.
        /// </summary>
        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        public List<View> Children { get; } = new List<View>();

        internal override View Find(int id) => base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }

    /// <summary>
    /// Builds views from the app's Resources/layout files; a view's id is the value its name has
    /// in the app's Resource.Id class.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        /// <summary>
        /// With attachToRoot true, Android returns root rather than the inflated view; this stub
        /// returns the inflated view either way. When attachToRoot is false, it also ignores root,
        /// whose layout parameters Android would apply.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var name = ResourceName("Layout", resource);
            var file = Path.Combine(Android.App.Application.AppDirectory, "Resources", "layout", name + ".xml");
            var view = Build(XElement.Load(file));
            if (attachToRoot)
            {
                root.Children.Add(view);
            }
            return view;
        }

        private static View Build(XElement element)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            View view;
            switch (element.Name.LocalName)
            {
                case "TextView": view = new Android.Widget.TextView(); break;
                case "ImageView": view = new Android.Widget.ImageView(); break;
                case "FrameLayout": view = new Android.Widget.FrameLayout(); break;
                case "LinearLayout": view = new Android.Widget.LinearLayout(); break;
                default: throw new InvalidOperationException("no view class " + element.Name.LocalName);
            }
            var id = (string)element.Attribute(android + "id");
            if (id != null)
            {
                view.Id = ResourceValue("Id", id.Substring(id.IndexOf('/') + 1));
            }
            var visibility = (string)element.Attribute(android + "visibility");
            if (visibility != null)
            {
                view.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), visibility, true);
            }
            if (view is Android.Widget.TextView text)
            {
                text.Text = (string)element.Attribute(android + "text");
            }
            foreach (var child in element.Elements())
            {
                ((ViewGroup)view).Children.Add(Build(child));
            }
            return view;
        }

        private static Type ResourceClass(string kind) =>
            Android.App.Application.Context.GetType().Assembly.GetTypes().First(t => t.Name == "Resource").GetNestedType(kind);

        private static int ResourceValue(string kind, string name) => (int)ResourceClass(kind).GetField(name).GetValue(null);

        private static string ResourceName(string kind, int value) =>
            ResourceClass(kind).GetFields().First(f => (int)f.GetValue(null) == value).Name;
    }
}

namespace Android.Widget
{
    using Android.Graphics;
    using Android.Util;
    using Android.Views;

    public class TextView : View
    {
        public string Text { get; set; }
        public Typeface Typeface { get; set; }
        public Color TextColor { get; private set; }
        public float TextSize { get; set; }
        public int MaxLines { get; private set; }
        public GravityFlags Gravity { get; set; }

        public void SetTextColor(Color color) => TextColor = color;

        /// <summary>
        /// This stub ignores the unit and stores the size as given; Android converts the size to
        /// pixels by the unit, so there TextSize reads back in pixels.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;

        public void SetMaxLines(int maxLines) => MaxLines = maxLines;
    }

    public class EditText : TextView
    {
        public Color HintTextColor { get; private set; }
        public bool CursorVisible { get; private set; }

        public void SetHintTextColor(Color color) => HintTextColor = color;

        public void SetCursorVisible(bool visible) => CursorVisible = visible;
    }

    public class Button : TextView
    {
    }

    public class ImageView : View
    {
        public Bitmap Bitmap { get; private set; }

        public void SetImageBitmap(Bitmap bitmap) => Bitmap = bitmap;
    }

    public class FrameLayout : ViewGroup
    {
    }

    public class LinearLayout : ViewGroup
    {
    }
}
