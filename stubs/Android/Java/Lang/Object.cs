// Stand-in for Java.Lang.Object (Java bindings): the base of classes handed to Java listeners.
namespace Java.Lang
{
    public class Object
    {
    }
}
