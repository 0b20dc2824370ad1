// Stand-in for Mono.Android's Java.Lang and Android.Runtime: the base of every bound Java object,
// the char sequence that styled text is, and the cast and resource-id helpers.
namespace Java.Lang
{
	public class Object : Android.Runtime.IJavaObject
	{
	}

	public interface ICharSequence
	{
	}
}

namespace Android.Runtime
{
	public interface IJavaObject
	{
	}

	public static class Extensions
	{
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject
		{
			return (TResult)instance;
		}
	}

	public static class ResourceIdManager
	{
		// The ids are fixed when the app is built, so there is nothing to update.
		public static void UpdateIdValues ()
		{
		}
	}
}
