// Stand-in for Unity's Java bridge: AndroidJavaClass / AndroidJavaObject reach the classes of the
// app's Android side (stubs/Android) by their Java class name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		internal readonly Type javaClass;
		internal readonly object instance;

		public AndroidJavaObject(string className, params object[] args)
		{
			javaClass = StandIn.Android.JavaClasses.Find(className);
			instance = Activator.CreateInstance(javaClass, Unwrap(args));
		}
		internal AndroidJavaObject(Type javaClass, object instance) { this.javaClass = javaClass; this.instance = instance; }

		public void Call(string methodName, params object[] args) { Invoke(methodName, instance, args); }
		public T Call<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(methodName, instance, args)); }
		public void CallStatic(string methodName, params object[] args) { Invoke(methodName, null, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(methodName, null, args)); }

		public T GetStatic<T>(string fieldName)
		{
			FieldInfo f = javaClass.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
			if (f == null) throw new MissingFieldException(javaClass.Name, fieldName);
			return Wrap<T>(f.GetValue(null));
		}

		object Invoke(string methodName, object target, object[] args)
		{
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			// Takes the first public method with that name and argument count, ignoring argument
			// types; Unity's bridge picks the Java method by a signature built from the argument
			// types.
			MethodInfo m = javaClass.GetMethods(flags).FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
			if (m == null) throw new MissingMethodException(javaClass.Name, methodName);
			return m.Invoke(target, Unwrap(args));
		}

		static object[] Unwrap(object[] args)
		{
			return args.Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a).instance : a).ToArray();
		}

		// A Java class comes back as an AndroidJavaClass, any other Java object as an AndroidJavaObject.
		static T Wrap<T>(object value)
		{
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
			{
				if (value == null) return default(T);
				object wrapped = value is Type ? new AndroidJavaClass((Type)value) : new AndroidJavaObject(value.GetType(), value);
				return (T)wrapped;
			}
			return (T)Convert.ChangeType(value, typeof(T));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(StandIn.Android.JavaClasses.Find(className), null) { }
		internal AndroidJavaClass(Type javaClass) : base(javaClass, null) { }
	}
}
