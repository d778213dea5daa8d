// Stand-in for the Java bindings 003 uses: the Java object base class, strings and weak references.
namespace Java.Lang
{
    public class Object : System.IDisposable
    {
        /// <summary>
        /// Empty here, while the real binding releases the object's Java-side handle.
        /// </summary>
        public virtual void Dispose()
        {
        }

        public static implicit operator Object(string value) => value == null ? null : new String(value);
    }

    public sealed class String : Object
    {
        private readonly string _value;

        public String(string value) => _value = value;

        public override string ToString() => _value;
    }
}

namespace Java.Lang.Ref
{
    public class WeakReference : Java.Lang.Object
    {
        private readonly System.WeakReference _target;

        public WeakReference(object target)
        {
            _target = new System.WeakReference(target);
        }

        public object Get() => _target.Target;
    }
}
