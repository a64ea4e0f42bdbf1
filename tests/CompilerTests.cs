/*
 * Tests Compiler.GenerateCode with small form XML strings. GenerateFromForm writes each form to a
 * temporary file, passes both its path and its text to the compiler, and decodes the returned
 * bytes as ASCII. Before deleting the file, it reopens it exclusively, so a test also fails if the
 * compiler leaves the file open.
 */
using System.IO;
using System.Text;
using RenbeVia.XULCompiler.CompilerClass;
using Xunit;
namespace RenbeVia.XULCompiler.Tests
{
	public class CompilerTests
	{
		/// <summary>
		/// Writes the form to a temporary file and returns the generated code as text, or null.
		/// </summary>
		private static string GenerateFromForm(string formContent)
		{
			string formFileName = Path.GetTempFileName();
			File.WriteAllText(formFileName, formContent);
			byte[] generatedCode;
			try
			{
				generatedCode = Compiler.GenerateCode(formFileName, formContent);
			}
			finally
			{
				// Fails while GenerateCode still holds the form file open, also after it threw.
				File.Open(formFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
				File.Delete(formFileName);
			}
			// A null result is returned unchanged, so the null test can tell "no code" apart from
			// empty text.
			return generatedCode == null ? null : Encoding.ASCII.GetString(generatedCode);
		}

		[Fact]
		public void GenerateCodeDerivesNamedClassInsideNamespace()
		{
			string generatedCode = GenerateFromForm("<form><compilerinfo inherits=\"MainForm\" namespace=\"Sample.Forms\" /></form>");
			Assert.Contains("namespace Sample.Forms", generatedCode);
			// The class name is the inherits value with _XULUI appended, and the class derives
			// from that value.
			Assert.Contains("public class MainForm_XULUI : MainForm", generatedCode);
			Assert.Contains("using RenbeVia.Common;", generatedCode);
			Assert.Contains("using RenbeVia.UI;", generatedCode);
		}

		[Fact]
		public void GenerateCodeReturnsNullWithoutCompilerInfoOrInherits()
		{
			Assert.Null(GenerateFromForm("<form />"));
			Assert.Null(GenerateFromForm("<form><compilerinfo namespace=\"Sample.Forms\" /></form>"));
			// An unclosed element throws XmlException instead of returning null, and the temporary
			// file is still cleaned up.
			Assert.Throws<System.Xml.XmlException>(() => GenerateFromForm("<form>"));
		}

		[Fact]
		public void GenerateCodeWithoutNamespaceAttributeEmitsClassAtGlobalScope()
		{
			string generatedCode = GenerateFromForm("<form><compilerinfo inherits=\"MainForm\" /></form>");
			Assert.DoesNotContain("namespace", generatedCode);
			Assert.Contains("public class MainForm_XULUI : MainForm", generatedCode);
		}
	}
}
