// Stand-in for the Java bindings 003 uses: the Java object base class and weak references.
namespace Java.Lang
{
    public class Object : System.IDisposable
    {
        public virtual void Dispose()
        {
        }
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
