/*
 * Unit tests for the Galvevex library that run without the program: script parsing, formatting and
 * writing, string lists, engineering and economics formulas, typed collections, sequences and
 * drawing. Small nested classes give a test the smallest subclass it needs, or reach protected
 * members of the library. One example is a sequence that walks its objects by index. The one test
 * that changes StringList's static separator puts it back in a finally block, and the Settings
 * collection keeps that test from running alongside the others.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Galvevex;
using Galvevex.Engineering;
using Galvevex.Graphics;
using Galvevex.Scripting;
using Galvevex.Scripting.Writing;
using Xunit;

namespace Tests
{
	/// <summary>
	/// StringList's settings are static, so these tests run alone, after the others.
	/// </summary>
	[CollectionDefinition("Settings", DisableParallelization = true)]
	public class SettingsCollection { }

	[Collection("Settings")]
	public class GalvevexTests
	{
		/// <summary>
		/// An empty subclass, used only to call WriteToFile on parsed data.
		/// </summary>
		class Writer : ScriptGenerator { }

		/// <summary>
		/// Its pName returns whatever is stored in fName, so a test sets the exact name it later
		/// looks up.
		/// </summary>
		class Named : INamedObject
		{
			public string fName;
			public string pName { get { return fName; } }
		}

		/// <summary>
		/// Passes the element type to the base class and exposes GetNamedObject as Find.
		/// </summary>
		class Lookup : ObjectCollection
		{
			public Lookup(System.Type t) : base(t) { }
			public object Find(string name) { return GetNamedObject(name); }
		}

		/// <summary>
		/// Begin logs the step's name and calls End at once, so the sequence can move on without
		/// waiting.
		/// </summary>
		class Step : SequenceObject
		{
			List<string> fLog; string fName;
			public Step(Sequence s, List<string> log, string name) : base(s) { fLog = log; fName = name; }
			public override void Begin() { fLog.Add(fName); End(); }
		}

		class InOrder : Sequence
		{
			/// <summary>
			/// FirstObject resets fIndex and NextObject pre-increments it. With two objects,
			/// FirstObject gives index 0, NextObject gives index 1, and the next call reaches index
			/// 2 and returns null.
			/// </summary>
			int fIndex;
			/// <summary>
			/// The end of each object advances the sequence to its next object.
			/// </summary>
			public override void NotifyEnding(SequenceObject obj) { Next(); }
			public override SequenceObject FirstObject() { fIndex = 0; return fObjects.Count > 0 ? fObjects[0] : null; }
			public override SequenceObject NextObject() { return ++fIndex < fObjects.Count ? fObjects[fIndex] : null; }
		}

		[Fact]
		public void ParsesNestedSectionsAndFormatsValues()
		{
			ScriptManager manager = new ScriptManager();
			manager.AddStringFormatter(new StringReplacement("$HOME", "/home/me"));

			// The formatter must turn $HOME into its replacement inside a value, and the value of
			// b must keep the '=' inside k=v.
			ScriptData data = manager.Parse("path = $HOME/x; outer { a = 1; inner { b = k=v; }; };", 0);

			Assert.Equal("/home/me/x", data.Items["path"].Data);
			ScriptSection outer = data.Sections["outer"];
			Assert.Equal("1", outer.Items["a"].Data);
			Assert.Equal("k=v", outer.Sections["inner"].Items["b"].Data);
			// A missing item gives null rather than an exception.
			Assert.Null(outer.Items["missing"]);
		}

		[Fact]
		public void SectionIsUnreadableUntilAnalyzed()
		{
			// With false, the sections are left unanalyzed, so reading their items throws until
			// Analyze is called.
			ScriptData data = new ScriptManager().Parse("s{a=1;};", 0, false);

			ScriptSection s = data.Sections["s"];
			Assert.Throws<System.InvalidOperationException>(() => s.Items.Count);
			s.Analyze();
			Assert.Equal("1", s.Items["a"].Data);
		}

		[Fact]
		public void WrittenScriptReadsBack()
		{
			FileScriptSection root = new FileScriptSection("Root");
			root.Items.Add(new FileScriptItem("Name", "House"));
			FileScriptSection child = new FileScriptSection("Child");
			child.Items.Add(new FileScriptItem("Value", "42"));
			root.Sections.Add(child);

			// With an empty indent, each section is written as its name and an opening brace, one
			// tab deeper per level. Each item is written as "name = value;" and each closing brace
			// is followed by a semicolon.
			string text = root.FileString("", new FileScriptManager());
			Assert.Equal("Root {\n\tName = House;\n\tChild {\n\t\tValue = 42;\n\t};\n};\n", text);

			ScriptManager manager = new ScriptManager();
			// The generator writes the parsed script to a temporary file, which is parsed back and
			// deleted before the checks.
			string file = Path.GetTempFileName();
			new Writer().WriteToFile(file, manager.Parse("Root{Name=House;Child{Value=42;};};", 0));
			ScriptData back = manager.ParseFile(file);
			File.Delete(file);

			Assert.Equal("House", back.Sections["Root"].Items["Name"].Data);
			Assert.Equal("42", back.Sections["Root"].Sections["Child"].Items["Value"].Data);
		}

		[Fact]
		public void StringListRoundTrips()
		{
			// Spaces around entries are trimmed, and ToString joins the entries with the separator
			// and no spaces.
			StringList list = StringList.Parse(" a, b,c");

			Assert.Equal(new[] { "a", "b", "c" }, list.ToArray());
			Assert.Equal("a,b,c", list.ToString());
			// A list turned into a vector string by CreateVector must parse back to the same
			// entries.
			Assert.Equal(list.ToArray(), StringList.Parse(Galvevex.String.CreateVector(list)).ToArray());
			Assert.Empty(StringList.Parse(""));
			Assert.Empty(StringList.Parse("   "));

			// A two-character separator replaces the comma for Parse, and spaces after it are
			// still trimmed.
			StringList.SeparatorString = "::";
			try
			{
				Assert.Equal(new[] { "a", "b", "c" }, StringList.Parse("a:: b::c").ToArray());
			}
			finally
			{
				// This runs even when an assertion fails, because the setting is static and other
				// tests parse with commas.
				StringList.SeparatorString = ",";
			}
		}

		[Fact]
		public void FormulasGiveDocumentedResults()
		{
			// The expected values work out as 50 × 2 × (30 − 20) / 0.5 = 2000, 200 / 125 × 100 =
			// 160 and −10 / 5 = −2.
			Assert.Equal(2000f, HeatTransfer.Conduction(50, 2, 30, 20, 0.5f));
			Assert.Equal(160f, Economics.RealGDP(200, 125));
			Assert.Equal(-2f, Economics.PriceElasticityOfDemand(-10, 5));

			// The flows printed for the best pair found are those of that pair.
			StringWriter output = new StringWriter();
			// Console output is captured, and restored in finally, because the test reads the
			// result of HeatTransferProblem from what it prints.
			TextWriter console = System.Console.Out;
			System.Console.SetOut(output);
			try
			{
				HeatTransfer.HeatTransferProblem(400, 300, 360, 290, 360, false);
			}
			finally
			{
				System.Console.SetOut(console);
			}
			// The first line is read as "Tout = x" and "Tin = y" separated by two tabs, and the
			// second line holds a bracketed, comma-separated list of flows. flows[1] must match
			// the cylindrical conduction between the two temperatures, and flows[2] the convection
			// plus radiation from the outer area to 283, each to one decimal place.
			string[] lines = output.ToString().Split('\n');
			string[] pair = lines[0].Replace("Tout = ", "").Split(new[] { "\t\tTin = " }, System.StringSplitOptions.None);
			float tOut = float.Parse(pair[0]), tIn = float.Parse(pair[1]);
			string[] flows = lines[1].Substring(lines[1].IndexOf('[') + 1, lines[1].IndexOf(']') - lines[1].IndexOf('[') - 1).Split(',');
			// 2π × 0.023 × 15 ≈ 2.168, the lateral area of a cylinder of radius 0.023 and length
			// 15.
			float outsideArea = (float)(2 * System.Math.PI * 0.023f * 15);
			Assert.Equal(HeatTransfer.CylindricalConduction(52, 15, 0.023f, 0.02f, tOut, tIn), float.Parse(flows[1]), 1);
			Assert.Equal(HeatTransfer.Convection(15, outsideArea, tOut, 283) + HeatTransfer.Radiation(0.7f, outsideArea, tOut, 283), float.Parse(flows[2]), 1);
		}

		[Fact]
		public void TypedCollectionsRefuseOtherTypesAndFindByName()
		{
			StringCollection strings = new StringCollection();
			strings.Add("x");
			Assert.Equal("x", strings[0]);
			// Adding an int to the string collection is refused with the library's own exception
			// type.
			Assert.Throws<Galvevex.Exception>(() => strings.Add(3));

			Lookup named = new Lookup(typeof(Named));
			Named house = new Named { fName = "house" };
			named.Add(new Named { fName = "barn" });
			named.Add(house);
			// Find matches on pName and returns the same instance, while an unknown name gives
			// null.
			Assert.Same(house, named.Find("house"));
			Assert.Null(named.Find("shed"));
			// Strings do not implement INamedObject, so finding by name in a collection of strings
			// must throw.
			Assert.Throws<Galvevex.Exception>(() => new Lookup(typeof(string)).Find("x"));
		}

		[Fact]
		public void SequenceRunsObjectsInOrder()
		{
			List<string> log = new List<string>();
			InOrder sequence = new InOrder();
			bool ended = false;
			// Ended must be raised by the time the last step has ended.
			sequence.Ended += delegate { ended = true; };
			sequence.AddObject(new Step(sequence, log, "one"));
			sequence.AddObject(new Step(sequence, log, "two"));

			sequence.Begin();

			Assert.Equal(new[] { "one", "two" }, log.ToArray());
			Assert.True(ended);
		}

		[Fact]
		public void RectangularRegionFillsInsideItsBorder()
		{
			// The 220 × 120 bitmap leaves space around the region, whose bounds run from 10 to 210
			// across and from 10 to 110 down.
			using (Bitmap bitmap = new Bitmap(220, 120))
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
			{
				g.Clear(Color.Red);
				RectangularRegion region = new RectangularRegion();
				region.SetBounds(10, 10, 200, 100);
				region.Draw(g);

				// The middle is filled white. A pixel one step in from the corner, and one at x =
				// 215, past the right edge at 210, keep the red background.
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(110, 60).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(11, 11).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(215, 60).ToArgb());
			}
		}
	}
}
