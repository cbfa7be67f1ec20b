// Stand-in for the Crystal Reports engine (CrystalDecisions.CrystalReports.Engine), not the real
// runtime: a report's template is a plain text file embedded beside its class, and printing writes
// the page's text objects to standard output. Only the members that the library calls are here.
namespace CrystalDecisions.CrystalReports.Engine
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.IO;
	using System.Text;

	/// <summary>
	/// A report; a Component so that its Site can be set.
	/// </summary>
	public class ReportDocument : Component
	{
	}

	/// <summary>
	/// A typed report whose template is the embedded resource named by ResourceName, in the
	/// namespace of the report's own class.
	/// </summary>
	/// <remarks>
	/// The template is plain text: a line "[name]" starts the next section, a line "name" or
	/// "name=text" adds a text object to it, with that fixed text; blank lines and lines starting
	/// with "#" are skipped.
	/// </remarks>
	public class ReportClass : ReportDocument
	{
		private ReportDefinition reportDefinition;
		private PrintOptions printOptions = new PrintOptions();

		/// <summary>
		/// The name of the embedded template.
		/// </summary>
		public virtual string ResourceName
		{
			get{return string.Empty;}
			set{}
		}

		/// <summary>
		/// The template's sections, loaded when first used.
		/// </summary>
		public ReportDefinition ReportDefinition
		{
			get
			{
				if(this.reportDefinition == null)
					this.reportDefinition = this.Load();
				return this.reportDefinition;
			}
		}

		public PrintOptions PrintOptions
		{
			get{return this.printOptions;}
		}

		private ReportDefinition Load()
		{
			Stream stream = this.GetType().Assembly.GetManifestResourceStream(this.GetType(), this.ResourceName);
			if(stream == null)
				throw new InvalidOperationException("No embedded template " + this.GetType().Namespace + "." + this.ResourceName);

			ReportDefinition definition = new ReportDefinition();
			Section section = null;
			using(StreamReader reader = new StreamReader(stream, Encoding.UTF8))
			{
				string line;
				while((line = reader.ReadLine()) != null)
				{
					line = line.Trim();
					if(line.Length == 0 || line.StartsWith("#"))
						continue;
					if(line.StartsWith("["))
					{
						section = new Section();
						definition.Sections.Add(section);
						continue;
					}
					int equals = line.IndexOf('=');
					if(equals < 0)
						section.ReportObjects.Add(new TextObject(line, string.Empty));
					else
						section.ReportObjects.Add(new TextObject(line.Substring(0, equals), line.Substring(equals + 1)));
				}
			}
			return definition;
		}

		/// <summary>
		/// Prints the page: a line naming the printer, the template and the pages, then a line for
		/// each text object that has text, in template order, with its line breaks shown as \r\n.
		/// </summary>
		public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
		{
			Console.WriteLine("== printer " + this.PrintOptions.PrinterName + ": " + this.ResourceName + " pages " + startPageN + "-" + endPageN + ", copies " + nCopies);
			for(int i = 0; i < this.ReportDefinition.Sections.Count; i++)
			{
				ReportObjects reportObjects = this.ReportDefinition.Sections[i].ReportObjects;
				for(int j = 0; j < reportObjects.Count; j++)
				{
					TextObject textObject = reportObjects[j] as TextObject;
					if(textObject != null && textObject.Text.Length > 0)
						Console.WriteLine(textObject.Name + ": " + textObject.Text.Replace("\r", "\\r").Replace("\n", "\\n"));
				}
			}
		}
	}

	public class PrintOptions
	{
		private string printerName = string.Empty;

		public string PrinterName
		{
			get{return this.printerName;}
			set{this.printerName = value;}
		}
	}

	public class ReportDefinition
	{
		private Sections sections = new Sections();

		public Sections Sections
		{
			get{return this.sections;}
		}
	}

	/// <summary>
	/// The sections of a template, by position.
	/// </summary>
	public class Sections
	{
		private ArrayList list = new ArrayList();

		public Section this[int index]
		{
			get{return (Section)this.list[index];}
		}

		public int Count
		{
			get{return this.list.Count;}
		}

		internal void Add(Section section)
		{
			this.list.Add(section);
		}
	}

	public class Section
	{
		private ReportObjects reportObjects = new ReportObjects();

		public ReportObjects ReportObjects
		{
			get{return this.reportObjects;}
		}
	}

	/// <summary>
	/// The objects of a section, by position or by exact name.
	/// </summary>
	public class ReportObjects
	{
		private ArrayList list = new ArrayList();

		public ReportObject this[int index]
		{
			get{return (ReportObject)this.list[index];}
		}

		/// <summary>
		/// Throws when the section has no object of that name.
		/// </summary>
		public ReportObject this[string name]
		{
			get
			{
				for(int i = 0; i < this.list.Count; i++)
				{
					if(this[i].Name == name)
						return this[i];
				}
				throw new ArgumentException("No report object named " + name);
			}
		}

		public int Count
		{
			get{return this.list.Count;}
		}

		internal void Add(ReportObject reportObject)
		{
			this.list.Add(reportObject);
		}
	}

	public class ReportObject
	{
		private string name;

		internal ReportObject(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get{return this.name;}
		}
	}

	public class TextObject : ReportObject
	{
		private string text;

		internal TextObject(string name, string text) : base(name)
		{
			this.text = text;
		}

		public string Text
		{
			get{return this.text;}
			set{this.text = value;}
		}
	}
}
