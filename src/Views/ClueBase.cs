/*
 * Runtime base for preprocessed Razor templates. A subclass's Execute writes output through
 * WriteLiteral, Write and WriteAttribute, and all of these go to the writer set by Generate.
 * GenerateString wraps Generate with a StringWriter and returns the collected text. Write
 * HTML-encodes values, while WriteLiteral writes them unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;

namespace TorsaBex.Views
{
	// Base type for Clue-based templates.
	public abstract class ClueBase
	{
		private TextWriter __razor_writer;

		public abstract void Execute();

		public string GenerateString()
		{
			using (var writer = new StringWriter())
			{
				Generate(writer);
				return writer.ToString();
			}
		}

		public void Generate(TextWriter writer)
		{
			// We'll want to temporarily set the current text writer here, do our execution, then unset it
			__razor_writer = writer;
			Execute();
			// The writer is set only while Execute runs, so the instance write methods fail
			// outside Generate. If Execute throws, the field is not cleared.
			__razor_writer = null;
		}

		protected void WriteLiteral(string value)
		{
			__razor_writer.Write(value);
		}

		protected static void WriteLiteralTo(TextWriter writer, string value)
		{
			writer.Write(value);
		}

		protected void Write(object value)
		{
			WriteTo(__razor_writer, value);
		}

		protected static void WriteTo(TextWriter writer, object value)
		{
			if (value == null) return;

			// An Action<TextWriter> writes itself unescaped. Any other value is converted with
			// ToString and HTML-encoded, so "a<b" becomes "a&lt;b".
			var action = value as Action<TextWriter>;
			if (action != null)
			{
				action(writer);
			}
			else
			{
				writer.Write(WebUtility.HtmlEncode(value.ToString()));
			}
		}

		protected void WriteAttribute(string name, string prefix, string suffix, params System.Tuple<string, object, bool>[] values)
		{
			WriteAttributeTo(__razor_writer, name, prefix, suffix, values);
		}

		protected static void WriteAttributeTo(TextWriter writer, string name, string prefix, string suffix, params System.Tuple<string, object, bool>[] values)
		{
			// With no values, the prefix and suffix are written together, producing an empty
			// attribute.
			if (values.Length == 0)
			{
				writer.Write(prefix);
				writer.Write(suffix);

				return;
			}

			bool emitted = false;
			bool first = true;

			for (int i = 0; i < values.Length; i++)
			{
				var tuple = values[i];
				string thisSuffix = tuple.Item1;
				object val = tuple.Item2;
				bool isLiteral = tuple.Item3;

				// Skip null
				if (val == null) continue;

				// For booleans, If true, make it the attribute name
				// If false, skip
				string stringVal;
				// A true value writes the attribute name itself, so checked becomes
				// checked="checked", and a false value is skipped.
				if (val is bool?)
				{
					var boolVal = (bool?)val;
					if (boolVal.GetValueOrDefault() == true && boolVal.HasValue) {
						stringVal = name;
					} else if (boolVal.GetValueOrDefault() == false && boolVal.HasValue) {
						continue;
					} else {
						stringVal = val as string;
					}

				} else {
					stringVal = val as string;
				}

				if (first)
				{
					writer.Write(prefix);
					first = false;
				}
				else
				{
					// The first emitted value is preceded by the prefix, and each later one by its
					// own Item1 text.
					writer.Write(thisSuffix);
				}

				if (isLiteral)
				{
					writer.Write(stringVal ?? val);
				}
				else
				{
					// Otherwise it's an expression, so escape it
					WriteTo(writer, stringVal ?? val);
				}

				emitted = true;
			}

			// If every value was null or false, nothing at all is written, not even the prefix, so
			// the attribute disappears.
			if (emitted) writer.Write(suffix);
		}
	}
}
