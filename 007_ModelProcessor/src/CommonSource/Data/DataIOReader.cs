/*
 * Loads data models from files on disk, mostly through a deserializer factory. ImportGeneric gets
 * a deserializer and a reader over the opened file from the factory, hands the deserializer the
 * assembly that defines the target type, reads one object and rejects a null result.
 * ImportGenericMPZNode then sets the object's FileName from the path. The public import methods
 * turn thrown exceptions into types that carry the path, and on an unknown XML type the task-list
 * methods first check the file for the legacy layout. The batch file list is read as plain text
 * instead.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.SerializerFactories;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;
using NLog;
using CyraRel.Exceptions;

namespace ModelProcessor.CommonSource.Data
{
	/// <summary>
	/// Copies Expected, Actual and Inner from the caught exception into a new one instead of
	/// nesting it.
	/// </summary>
	public class ExpectedFilterGotTaskListException : UnexpectedTypeException
	{
		public ExpectedFilterGotTaskListException(UnexpectedTypeException e) : base(e.Expected, e.Actual, e.Inner) { }
	}
	public class ExpectedTaskListGotFilterException : UnexpectedTypeException
	{
		public ExpectedTaskListGotFilterException(UnexpectedTypeException e) : base(e.Expected, e.Actual, e.Inner) { }
	}

	/// <summary>
	/// The XmlException goes into the Inner property rather than the base constructor, and no
	/// message is set, so callers read Inner and File.
	/// </summary>
	public class AnnotatedXmlException : Exception
	{
		public XmlException Inner { get; }
		public string File { get; }

		public AnnotatedXmlException(XmlException inner, string path)
		{
			Inner = inner;
			File = path;
		}
	}

	public class UnexpectedNullDataException : Exception
	{
		public UnexpectedNullDataException(string path) : base($"The file {path} was read as empty data.")
		{
			Path = path;
		}

		public string Path { get; }
	}

	internal class DataIOReader<TReader> : IDataReader<TReader> where TReader : IDisposable
	{
		private readonly IDeserializerFactory<TReader> _factory;

        internal DataIOReader(IDeserializerFactory<TReader> factory)
		{
			_factory = factory;
		}

		private TImport ImportGeneric<TImport>(string path) where TImport : class
		{
			// The factory is asked for a deserializer before the path is checked, so a null
			// deserializer surfaces as NotImplementedException even when the path is also empty.
			var d = _factory.GetDeserializer<TImport>();
			if(d is null)
			{
				throw new NotImplementedException($"The deserializer returned by {_factory.GetType().Name} was null!");
			}

			if (string.IsNullOrWhiteSpace(path))
				throw new ArgumentException("Path cannot be empty.");

			// The stream is disposed when the method returns, so the factory reader is only usable
			// inside this call; a missing file throws from File.OpenRead unchanged.
			using var stream = File.OpenRead(path);
			var reader = _factory.GetReader(stream);

			d.LoadAssembly(Assembly.GetAssembly(typeof(TImport))!);
			var deserialized = d.ReadObject(reader);
			if(deserialized is null)
			{
				throw new UnexpectedNullDataException(path);
			}

			return deserialized;
		}

		private TImport ImportGenericMPZNode<TImport>(string path) where TImport : AbsMPZNodeDM
		{
			var imported = ImportGeneric<TImport>(path);
			var fInfo = new FileInfo(path);
			// FullName resolves a relative path first; "lists/Roads.xml" gives FileName "Roads".
			imported.FileName = Path.GetFileNameWithoutExtension(fInfo.FullName);
			return imported;
		}

		#region IDataReader Implementation
		public MPZFilterDM ImportFilter(string path)
		{
			try
			{ 
				return ImportGenericMPZNode<MPZFilterDM>(path);
			}
			catch(XmlTypeNotFoundException e)
			{
				// The path is written onto the caught exception before it is wrapped, so the
				// filter-specific type can report which file failed.
				e.FileName = path;
				throw new XmlTypeNotFoundInFilterException(e);
			}
			catch (XmlException e)
			{
				throw new AnnotatedXmlException(e, path);
			}
			catch(UnexpectedTypeException e) when (e.Actual == typeof(MPZTaskListRootDM))
			{
				// Only a mismatch whose actual type is a task list is translated; other
				// UnexpectedTypeExceptions, and errors such as UnexpectedNullDataException,
				// propagate unchanged.
				throw new ExpectedFilterGotTaskListException(e);
			}
		}

		public MPZTaskListRootDM ImportTaskList(string path)
		{
			try
			{
				return ImportGenericMPZNode<MPZTaskListRootDM>(path);
			}
			catch(XmlTypeNotFoundException e)
			{
				// The file is opened and parsed a second time as raw XML; if that check throws,
				// the exception leaves this catch block, because sibling catch clauses do not
				// handle it.
				if (DetectLegacyMPZ(path))
				{
					throw new LegacyTaskListException(path);
				}
				e.FileName = path;
				throw new XmlTypeNotFoundInTaskListException(e);
			}
			catch (XmlException e)
			{
				throw new AnnotatedXmlException(e, path);
			}
			catch(UnexpectedTypeException e) when (e.Actual == typeof(MPZFilterDM))
			{
				throw new ExpectedTaskListGotFilterException(e);
			}
		}

		public MPZBatchFileListDM ImportBatchFileList(string path)
		{
			var fInfo = new FileInfo(path);
			if (!fInfo.Exists)
				throw new FileNotFoundException("Batch File List not found!", path);

			MPZBatchFileListDM fileList = new MPZBatchFileListDM(Path.GetFileNameWithoutExtension(fInfo.Name));

			// Every line becomes an entry in file order, blank lines included.
			foreach (var file in File.ReadAllLines(fInfo.FullName))
			{
				fileList.Files.Add(new MPZBatchFileListEntryDM(file));
			}

			//Don't just outright return an empty list, MPXTool bombs if the imported file is empty.
			if(fileList.Files.Count == 0)
			{
				// ExportBatchFileList writes this entry back as one blank line, which reads in
				// again as the same single entry.
				fileList.Files.Add(new MPZBatchFileListEntryDM(""));
			}

			return fileList;
		}

		public MPZBatchRulesDM ImportBatchRules(string path)
		{
			try
			{
				// Handled like ImportTaskList, with the same legacy check and the same task-list
				// exception types.
				return ImportGenericMPZNode<MPZBatchRulesDM>(path);
			}
			catch(XmlTypeNotFoundException e)
			{
				if (DetectLegacyMPZ(path))
				{
					throw new LegacyTaskListException(path);
				}
				e.FileName = path;
				throw new XmlTypeNotFoundInTaskListException(e);
			}
			catch (XmlException e)
			{
				throw new AnnotatedXmlException(e, path);
			}
			catch(UnexpectedTypeException e) when (e.Actual == typeof(MPZFilterDM))
			{
				throw new ExpectedTaskListGotFilterException(e);
			}
		}

		/// <summary>
		/// A rough detection algorithm for legacy MPZ files. Legacy Settings.Xml does not have a Root element.
		/// </summary>
		/// <param name="path">The path to the file to detect.</param>
		/// <returns>True if the file is a legacy MPZ</returns>
		private bool DetectLegacyMPZ(string path)
		{
			//If we don't have a root element, we can reasonably assume this is a legacy MPZ's settings.
			var document = new XmlDocument();
			using var stream = File.OpenRead(path);
			document.Load(stream);
			var root = document.DocumentElement ?? throw new IOException($"The XML Document at {path} did not contain any root element!");

			// Ordinal, case-sensitive comparison: only a root named exactly "root" counts, and
			// "Root" returns false.
			if (root.Name.Equals("root"))
				return true;
			return false;
		}

		public ISettingsDM ImportConfig(string path)
		{
			// These three imports do no exception translation and do not set a file name.
			return ImportGeneric<ISettingsDM>(path);
		}

		public BatchRuleDM ImportBatchRuleDM(string path)
		{
			return ImportGeneric<BatchRuleDM>(path);
		}

		public MPZBatchRulesSubfolderDM ImportBatchSubfolder(string path)
		{
			return ImportGeneric<MPZBatchRulesSubfolderDM>(path);
		}

		public AbsTaskNodeDM ImportTask(string path)
		{
			try
			{
				// Uses ImportGeneric, so no FileName is set; type-not-found and XML failures are
				// translated the same way as for task lists.
				return ImportGeneric<AbsTaskNodeDM>(path);
			}
			catch(XmlTypeNotFoundException e)
			{
				e.FileName = path;
				throw new XmlTypeNotFoundInTaskListException(e);
			}
			catch (XmlException e)
			{
				throw new AnnotatedXmlException(e, path);
			}
			catch (UnexpectedTypeException e) when (e.Actual == typeof(AbsTaskNodeDM))
			{
				throw new ExpectedTaskListGotFilterException(e);
			}
		}
		#endregion
	}
}
