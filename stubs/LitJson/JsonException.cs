// Stand-in for LitJson.JsonException (LitJson library): thrown when a text is no valid JSON or does not map to the asked type.
using System;

namespace LitJson
{
	public class JsonException : ApplicationException
	{
		public JsonException(string message) : base(message) { }
		public JsonException(string message, Exception inner) : base(message, inner) { }
	}
}
