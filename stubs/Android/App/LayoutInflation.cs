// Stand-in for Android's layout inflater (Android host): builds the views of Resources/layout/<Name>.axml.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;

namespace Android.App
{
    static class LayoutInflation
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        public static View Inflate(Activity activity, int layoutResId)
        {
            Type resource = FindResourceClass(activity.GetType());
            string name = ConstantName(resource, "Layout", layoutResId)
                ?? throw new InvalidOperationException($"No layout resource has the id {layoutResId}.");
            // The layout is read as an XML file from Resources/layout under the program's base
            // directory at run time, with a case-insensitive fallback to .axml or .xml; Android
            // instead inflates compiled layout resources packed with the app.
            string path = FindLayoutFile(name);
            XElement root = XDocument.Load(path).Root;
            return InflateElement(activity, resource, root, null);
        }

        static View InflateElement(Activity activity, Type resource, XElement element, ViewGroup parent)
        {
            Type type = FindViewType(element.Name.LocalName)
                ?? throw new InvalidOperationException($"Layout element '{element.Name.LocalName}' names no known view type.");
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new[] { typeof(Context) }, null)
                ?? throw new InvalidOperationException($"View type '{type.FullName}' has no constructor taking a Context.");
            var view = (View)ctor.Invoke(BindingFlags.DoNotWrapExceptions, null, new object[] { activity }, null);

            string id = (string)element.Attribute(AndroidNs + "id");
            if (id != null)
                view.Id = IdValue(resource, id);
            view.LayoutParameters = new ViewGroup.LayoutParams(
                Dimension((string)element.Attribute(AndroidNs + "layout_width")),
                Dimension((string)element.Attribute(AndroidNs + "layout_height")));

            parent?.AddChild(view);
            foreach (XElement child in element.Elements())
            {
                if (view is not ViewGroup group)
                    throw new InvalidOperationException($"View '{type.FullName}' is not a ViewGroup and cannot hold children.");
                InflateElement(activity, resource, child, group);
            }
            return view;
        }

        // The app's generated Resource class: in the activity's own assembly (preferring the activity's
        // namespace), else in the assembly of the nearest base class that has one.
        static Type FindResourceClass(Type activityType)
        {
            for (Type t = activityType; t != null && t != typeof(Activity); t = t.BaseType)
            {
                Type[] candidates = t.Assembly.GetTypes().Where(c => c.Name == "Resource" && !c.IsNested).ToArray();
                Type found = candidates.FirstOrDefault(c => c.Namespace == t.Namespace) ?? candidates.FirstOrDefault();
                if (found != null)
                    return found;
            }
            throw new InvalidOperationException($"No Resource class found for activity '{activityType.FullName}'.");
        }

        static FieldInfo[] Constants(Type resource, string kind)
        {
            Type nested = resource.GetNestedType(kind, BindingFlags.Public | BindingFlags.NonPublic);
            if (nested == null)
                return Array.Empty<FieldInfo>();
            return nested.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.IsLiteral && f.FieldType == typeof(int)).ToArray();
        }

        static string ConstantName(Type resource, string kind, int value)
        {
            return Constants(resource, kind).FirstOrDefault(f => (int)f.GetRawConstantValue() == value)?.Name;
        }

        static int IdValue(Type resource, string reference)
        {
            string name = reference.StartsWith("@+id/") ? reference.Substring(5)
                : reference.StartsWith("@id/") ? reference.Substring(4)
                : throw new InvalidOperationException($"Unsupported view id '{reference}'.");
            FieldInfo field = Constants(resource, "Id").FirstOrDefault(f => f.Name == name)
                ?? throw new InvalidOperationException($"Resource.Id has no constant '{name}'.");
            return (int)field.GetRawConstantValue();
        }

        static string FindLayoutFile(string name)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", "layout");
            string exact = Path.Combine(dir, name + ".axml");
            if (File.Exists(exact))
                return exact;
            string other = Directory.Exists(dir)
                ? Directory.EnumerateFiles(dir).FirstOrDefault(f =>
                    string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)
                    && (f.EndsWith(".axml", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)))
                : null;
            return other ?? throw new FileNotFoundException($"Layout '{name}' not found.", exact);
        }

        // A full type name (its namespace may be lower-cased); a bare name is an Android widget or view.
        static Type FindViewType(string name)
        {
            string[] wanted = name.Contains('.') ? new[] { name } : new[] { "Android.Widget." + name, "Android.Views." + name };
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type type in types)
                {
                    if (!typeof(View).IsAssignableFrom(type) || type.IsAbstract || type.IsNested)
                        continue;
                    foreach (string w in wanted)
                    {
                        if (type.FullName == w || (type.Namespace ?? "").ToLowerInvariant() + "." + type.Name == w)
                            return type;
                    }
                }
            }
            return null;
        }

        static int Dimension(string value)
        {
            switch (value)
            {
                // A missing layout_width or layout_height gives WrapContent here, while Android's
                // inflater throws when a view in a layout lacks either attribute.
                case null:
                case "wrap_content":
                    return ViewGroup.LayoutParams.WrapContent;
                case "match_parent":
                case "fill_parent":
                    return ViewGroup.LayoutParams.MatchParent;
            }
            // Only the leading digits are kept and the unit is ignored, so "48dp" gives 48 and
            // "dp" alone gives WrapContent; Android converts dp and sp values to pixels by screen
            // density.
            string digits = new string(value.TakeWhile(char.IsDigit).ToArray());
            return digits.Length > 0 ? int.Parse(digits) : ViewGroup.LayoutParams.WrapContent;
        }
    }
}
