#:project ../src
using System;
using System.IO;
using System.Text;
using RenbeVia.XULCompiler.CompilerClass;

// Reads the form file named on the command line and prints the code generated from it.
string formFileName = args[0];
byte[] generatedCode = Compiler.GenerateCode(formFileName, File.ReadAllText(formFileName));
Console.WriteLine(generatedCode == null ? "No code was generated: the form has no compilerinfo with inherits." : Encoding.ASCII.GetString(generatedCode));
