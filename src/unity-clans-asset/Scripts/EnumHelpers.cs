using System;

public static class EnumHelpers {

	public static bool TryParse<T> (string value, out T result) where T : struct {
		try {
			result = (T)Enum.Parse(typeof(T), value, true);
			return Enum.IsDefined(typeof(T), result);
		}
		catch (Exception) {
			result = default(T);
			return false;
		}
	}
}
