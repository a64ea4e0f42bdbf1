/*
 * Turns an XML form description into C# source bytes: GenerateCode reads the file's compilerinfo
 * element and emits one empty class deriving from the type named by its inherits attribute,
 * optionally inside a given namespace.
 */
using Microsoft.CSharp;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
using System.Xml;
namespace RenbeVia.XULCompiler.CompilerClass
{
	public class Compiler
	{
		internal Compiler()
		{
		}
		
		public static byte[] GenerateCode(string inputFileName, string inputFileContent)
		{
			CSharpCodeProvider cSharpCodeProvider = new CSharpCodeProvider();
			ICodeGenerator codeGenerator = cSharpCodeProvider.CreateGenerator();
			using StreamReader streamReader = File.OpenText(inputFileName);
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the file are not fetched
			// during Load.
			xmlDocument.XmlResolver = null;
			xmlDocument.Load(streamReader);
			XmlNode compilerInfoNode = xmlDocument.SelectSingleNode("/form/compilerinfo");
			byte[] result;
			// Null means no compiler info was found, so callers must check for null rather than an
			// empty array.
			if (compilerInfoNode == null)
			{
				result = null;
			}
			else
			{
				CodeNamespace codeNamespace = new CodeNamespace();
				codeNamespace.Imports.Add(new CodeNamespaceImport("RenbeVia.Common"));
				codeNamespace.Imports.Add(new CodeNamespaceImport("RenbeVia.UI"));
				if (compilerInfoNode.Attributes["inherits"] == null)
				{
					result = null;
				}
				else
				{
					// For inherits="MainForm" this declares MainForm_XULUI deriving from MainForm,
					// with no members.
					CodeTypeDeclaration codeTypeDeclaration = new CodeTypeDeclaration(compilerInfoNode.Attributes["inherits"].Value + "_XULUI");
					codeTypeDeclaration.BaseTypes.Add(compilerInfoNode.Attributes["inherits"].Value);
					codeNamespace.Types.Add(codeTypeDeclaration);
					codeTypeDeclaration.IsClass = true;
					if (compilerInfoNode.Attributes["namespace"] != null)
					{
						codeNamespace.Name = compilerInfoNode.Attributes["namespace"].Value;
					}
					StringBuilder stringBuilder = new StringBuilder();
					StringWriter stringWriter = new StringWriter(stringBuilder);
					codeGenerator.GenerateCodeFromNamespace(codeNamespace, stringWriter, null);
					// ASCII encoding turns any non-ASCII character in names into '?'.
					result = Encoding.ASCII.GetBytes(stringBuilder.ToString());
				}
			}
			return result;
		}
	}
}
