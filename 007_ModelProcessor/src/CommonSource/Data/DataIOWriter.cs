/*
 * Writes data models back to files. ExportGeneric checks the factory, the serializer it returns,
 * the object and the path, then creates or truncates the target file, wraps it in the factory's
 * writer, hands the serializer the model type's assembly and writes the object. Every typed Export
 * method delegates to it except ExportBatchFileList, which writes plain text lines like WriteFile.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.SerializerFactories;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;

namespace ModelProcessor.CommonSource.Data
{
	public class DataIOWriter<TWriter> : IDataWriter<TWriter> where TWriter : System.IDisposable
	{
		private static readonly object LockObject = new object();

		private readonly ISerializerFactory<TWriter> _writerSerializerFactory;

		public DataIOWriter(ISerializerFactory<TWriter> writerSerializerFactory)
		{
			_writerSerializerFactory = writerSerializerFactory;
		}

		private void ExportGeneric<TExport>(TExport mpzObject, string fullPath) where TExport : class
		{
			if (_writerSerializerFactory is null)
			{
				throw new ArgumentNullException("writerSerializerFactory");
			}

			var cyraRel = _writerSerializerFactory.GetSerializer<TExport>();
			if (cyraRel is null || mpzObject is null)
			{
				throw new ArgumentNullException(nameof(ExportGeneric),
					"Function parameter(s) cannot be null.");
			}

			// All checks run before File.Open, so a rejected call leaves any existing file
			// untouched.
			if (string.IsNullOrWhiteSpace(fullPath))
				throw new ArgumentException("Path cannot be empty.");

			// FileMode.Create overwrites an existing file. The writer is declared later, so it is
			// disposed first and finishes while the stream is still open.
			using var file = File.Open(fullPath, FileMode.Create);
			using var writer = _writerSerializerFactory.GetWriter(file);
			cyraRel.LoadAssembly(Assembly.GetAssembly(typeof(TExport))!);
			cyraRel.WriteObject(writer, mpzObject);
		}

		public void ExportFilter(MPZFilterDM mpzFilter, string fullPath)
		{
			ExportGeneric(mpzFilter, fullPath);
		}

		public void ExportBatchRules(MPZBatchRulesDM mpzBatchRules, string fullPath)
		{
			ExportGeneric(mpzBatchRules, fullPath);
		}

		public void ExportBatchFileList(MPZBatchFileListDM mpzBatchFiles, string fullPath)
		{
			// Writes one line per entry's FileName, in list order; a list holding one empty-named
			// entry gives a single blank line, which ImportBatchFileList reads back as that entry.
			File.WriteAllLines(fullPath, mpzBatchFiles.Files.Select(e => e.FileName));
		}

		public void ExportTask(MPZTaskListRootDM mpzTask, string fullPath)
		{
			ExportGeneric(mpzTask, fullPath);
		}

		public void ExportConfig(ISettingsDM config, string fullPath)
		{
			ExportGeneric(config, fullPath);
		}

		public void ExportBatchRule(BatchRuleDM rule, string fullPath)
		{
			ExportGeneric(rule, fullPath);
		}

		public void ExportTaskNode(AbsTaskNodeDM task, string fullPath)
		{
			ExportGeneric(task, fullPath);
		}

		public void ExportTaskGroup(AbsTaskGroupDM group, string fullPath)
		{
			ExportGeneric(group, fullPath);
		}

		public void WriteFile(string contents, string targetPath)
		{
			// Null or empty contents write nothing, so no file is created or overwritten.
			if (!string.IsNullOrEmpty(contents))
			{
				File.WriteAllText(targetPath, contents);
			}
		}
	}
}
