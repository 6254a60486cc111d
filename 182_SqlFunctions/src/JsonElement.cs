/*
 * Holds one node of a JSON tree and writes the tree back out as indented JSON text. Each node has
 * a name, raw text, a kind (value, object or array) and a child list. Children are added with
 * AddChild, and WriteTo recurses through them, adding two spaces of indent per level and commas
 * between siblings. Elements named "Row" get no key: they are written as objects, or as arrays
 * when their first child is also a "Row".
 */
using System;

namespace SqlFunctions {
	internal class JsonElement {
		private string name;
		private string text;
		/// <summary>
		/// SetType checks the range 0 to 2 directly rather than reading these fields.
		/// </summary>
		public static int KindValue = 0;
		public static int KindObject = 1;
		public static int KindArray = 2;
		private int type;
		private ObjectList children;

		public JsonElement() : this(null, null, KindValue, null) {
		}

		public JsonElement(string name, string text) : this(name, text, JsonElement.KindValue, null) {
		}

		public JsonElement(string name, string text, int type) : this(name, text, type, null) {
		}

		public JsonElement(string name, int type, ObjectList children) : this(name, null, type, children) {
		}

		/// <summary>
		/// Omitting children gives an empty list, but passing a list requires a name. SetName runs
		/// before children is assigned, so its own children check cannot fire during construction.
		/// </summary>
		public JsonElement(string name, string text, int type, ObjectList children) {
			this.SetName(name);
			this.SetText(text);
			this.SetType(type);
			bool isNull = children == null;
			if (isNull) {
				this.children = new ObjectList();
			}
			else {
				isNull = CoreHelpers.IsNullOrEmpty(name);
				if (isNull) { throw new ScriptException("JsonElement Error", "You must specify an element name."); }
				this.children = children;
			}
		}

		public string GetName() {
			string result = name;
			return result;
		}

		public void SetName(string value) {
			// A parent that already has children must keep a non-empty name; otherwise null or
			// empty is stored as "".
			bool invalid = children != null && children.ItemCount() > 0 && CoreHelpers.IsNullOrEmpty(value);
			if (invalid) { throw new ScriptException("JsonElement Error", "You must specify an element name."); }
			invalid = CoreHelpers.IsNullOrEmpty(value);
			if (invalid) {
				name = "";
			}
			else {
				name = value;
			}
		}

		public string GetText() {
			string result = text;
			return result;
		}

		public void SetText(string value) {
			text = value;
		}

		/// <summary>
		/// This hides object.GetType, so through a JsonElement reference it returns the kind
		/// number, not the runtime type.
		/// </summary>
		public new int GetType() {
			int result = type;
			return result;
		}

		public void SetType(int value) {
			bool invalid = value < 0 || value > 2;
			if (invalid) { throw new ScriptException("JsonElement Error", "Invalid JsonElement type."); }
			type = value;
		}

		public ObjectList GetChildren() {
			ObjectList result = children;
			return result;
		}

		public JsonElement GetChild(int index) {
			JsonElement result = (JsonElement)children.GetItem(index);
			return result;
		}

		/// <summary>
		/// Only named elements may hold children, the same rule SetName enforces.
		/// </summary>
		public void AddChild(JsonElement child) {
			bool invalid = CoreHelpers.IsNullOrEmpty(name);
			if (invalid) { throw new ScriptException("JsonElement Error", "You must specify an element name when adding children."); }
			GetChildren().Add(child);
		}

		public void ClearChildren() {
			GetChildren().Clear();
		}

		/// <summary>
		/// Every element except the first one written starts with a line break, and only then gets
		/// its key, so the outermost element's name is never printed. For example, a child "a" with
		/// text "1" at indent "  " writes a line break and then "  \"a\": 1", with the text left
		/// unquoted. A nameless, childless element writes only indent plus text.
		/// </summary>
		public void WriteTo(string indent, TextBuilder output) {
			bool hasChildren = GetChildren().ItemCount() > 0;
			int index;
			bool flag = output.GetLength() > 0;
			if (flag) {
				output.Append("\r\n");
			}

			flag = hasChildren || !CoreHelpers.IsNullOrEmpty(GetName());
			if (!flag) {
				output.Append(indent).Append(GetText());
			}
			else {
				flag = GetName().Equals("Row");
				if (flag) {
					flag = hasChildren && GetChild(0).GetName().Equals("Row");
					if (flag) {
						output.Append(indent).Append("[");
					}
					else {
						output.Append(indent).Append("{");
					}
				}
				else {
					flag = output.GetLength() > 0;
					if (flag) {
						output.Append(indent).Append("\"").Append(GetName()).Append("\": ");
					}

					// Arrays, and elements whose first child is a "Row", open with "["; objects
					// and any element with children open with "{"; plain values open with nothing.
					flag = GetType() == JsonElement.KindArray || (hasChildren && GetChild(0).GetName().Equals("Row"));
					if (flag) {
						output.Append("[");
					}
					else {
						flag = GetType() == JsonElement.KindObject || hasChildren;
						if (flag) {
							output.Append("{");
						}
					}
				}

				// A childless element appends its raw text, then closes only a bracket it opened:
				// "]" for a non-Row array, "}" for an object or a "Row".
				flag = !hasChildren;
				if (flag) {
					flag = !(text == null);
					if (flag) { output.Append(text); }
					flag = GetType() == JsonElement.KindArray && !GetName().Equals("Row");
					if (flag) {
						output.Append("]");
					}
					else {
						flag = GetType() == JsonElement.KindObject || GetName().Equals("Row");
						if (flag) {
							output.Append("}");
						}
					}
				}
				else {
					// Each child is written two spaces deeper. The closing bracket goes on its own
					// line and repeats the choice made for the opening one.
					index = 0;
					while (index < GetChildren().ItemCount()) {
						flag = index > 0;
						if (flag) { output.Append(","); }
						GetChild(index).WriteTo(indent + "  ", output);
						index++;
					}

					output.Append("\r\n").Append(indent);
					flag = GetName().Equals("Row");
					if (flag) {
						flag = hasChildren && GetChild(0).GetName().Equals("Row");
						if (flag) {
							output.Append("]");
						}
						else {
							output.Append("}");
						}
					}
					else {
						flag = GetType() == JsonElement.KindArray || (hasChildren && GetChild(0).GetName().Equals("Row"));
						if (flag) {
							output.Append("]");
						}
						else {
							flag = GetType() == JsonElement.KindObject || hasChildren;
							if (flag) {
								output.Append("}");
							}
						}
					}
				}
			}
		}
	}
}
