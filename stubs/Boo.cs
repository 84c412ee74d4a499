// Stand-in for the Boo runtime (Boo.Lang), which no registry serves: only the Coerce that the
// traps in src/ call when they set an audio clip.
using System;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		// Returns the value when it already is of that type, else converts it.
		public static object Coerce(object value, Type toType) {
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType);
		}
	}
}
