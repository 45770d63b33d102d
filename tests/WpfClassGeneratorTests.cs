using System.CodeDom.Compiler;
using System.Linq;
using System.Collections.ObjectModel;
using System.IO;
using BaseCommonLibrary;
using Microsoft.CSharp;
using WpfClassGenerator;
using Xunit;

namespace Tests
{
	public class WpfClassGeneratorTests
	{
		// Job (as the window's Save, Load and Generate buttons do it, without the window): a class list
		// is saved and loaded through StaticSerializer, and ClassInfo.Generate writes the C# class,
		// which compiles against BaseCommonLibrary.
		[Fact]
		public void SavedClassLoadsAndGeneratesCompilableCode()
		{
			ClassInfo flight = new ClassInfo { Name = "FlightNote", Description = "Класс, представляющий заметку." };
			flight.Properties.Add(new PropertyInfo { Name = "Text" });
			flight.Properties.Add(new PropertyInfo { Name = "Count", Type = "int", DefaultValue = "5", ReadOnly = true });
			string file = Path.Combine(Path.GetTempPath(), "WpfClassGeneratorTests_Classes.xml");
			StaticSerializer.SerializeToXml(file, new ObservableCollection<ClassInfo> { flight });
			var loaded = (ObservableCollection<ClassInfo>)StaticSerializer.DeserializeFromXml(file, typeof(ObservableCollection<ClassInfo>));
			File.Delete(file);

			string code = loaded[0].Generate();

			Assert.Contains("public class FlightNote : BaseBeginEndUpdateClass", code);
			Assert.Contains("protected int _count = 5;", code);
			Assert.Contains("[ReadOnly(true)]", code);
			Assert.Contains("[Order(1)]", code);
			string source = "using System; using System.ComponentModel; using System.Runtime.Serialization; " +
				"using System.Security.Permissions; using BaseCommonLibrary; namespace Generated {" + code + "}";
			var options = new CompilerParameters(new[] { "System.dll", typeof(BaseBeginEndUpdateClass).Assembly.Location }) { GenerateInMemory = true };
			CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
			Assert.Empty(results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()));
			Assert.NotNull(results.CompiledAssembly.GetType("Generated.FlightNote").GetProperty("Count"));
		}

		// A table goes through the binary formatter, as BaseBeginEndUpdateClass's ISerializable offers it,
		// and comes back with its name, comment, sequence, trigger and fields.
		[Fact]
		public void TableSurvivesBinarySerialization()
		{
			TableInfo table = new TableInfo { Name = "ORDERS", Comment = "Заказы" };
			table.TriggerName = "ORDERS_BI";
			table.TableFields.Add(new TableField { Name = "CLIENT_ID", Type = "VARCHAR2(10)" });
			var stream = new MemoryStream();
			StaticSerializer.SerializeToBinary(stream, table, false);
			stream.Position = 0;
			TableInfo loaded = StaticSerializer.DeserializeFromBinary<TableInfo>(stream);

			Assert.Equal(new[] { "ORDERS", "Заказы", "ORDERS_SEQUENCE", "ORDERS_BI" }, new[] { loaded.Name, loaded.Comment, loaded.SequenceName, loaded.TriggerName });
			Assert.Equal("VARCHAR2(10)", Assert.Single(loaded.TableFields).Type);
		}
	}
}
