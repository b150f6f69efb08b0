/*
 * Converts one legacy XML task list file into a new task list inside the new main view model.
 * Convert creates an empty list through the view model's command, fills it through ConvertTasks,
 * copies the description from the metadata file, and then deletes the old files. ConvertTasks
 * sends the head, body and foot sections to ConvertChildren. ConvertChildren looks up a legacy
 * converter for each task type and adds the result, an error placeholder or a missing-converter
 * placeholder to the matching group. ConvertChildren is also exposed through IChildrenConverter,
 * so legacy task converters can call it back for nested elements. Any exception is logged and
 * leaves the old files on disk, while a list created before the failure stays in the view model.
 */
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Filters;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.ViewModels;
using NLog;
using System;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace BraleNia.Converter
{
    public class TaskListConverter(DataManager oldManager, DataManager newManager, Logger logger, MainViewModel NewVm) : IChildrenConverter
    {

        private DataManager OldManager = oldManager;
        private Logger logger = logger;
        private MainViewModel NewVm = NewVm;

        public Logger Logger => logger;

        public MPZRootNodeVM Root => NewVm.MPZRoot;

        /// <summary>
        /// Tells a legacy task converter which section it is converting for; ConvertChildren passes
        /// it through unchanged.
        /// </summary>
        public enum Scope
        {
            HEAD,
            BODY,
            FOOT,
            TaskResources
        }

        public void Convert(FileInfo oldFile, FileInfo oldMetadataFile)
        {
            // Used only in log messages, relative to the old manager's temp folder.
            string relPath = Path.GetRelativePath(OldManager.CurrentTempPath, oldFile.FullName);

            try
            {
                logger.Info("Converting task list {relPath}...", relPath);

                XmlDocument taskListDocument = new XmlDocument();
                // Malformed XML throws XmlException here, which the first catch logs as a
                // corrupted list.
                taskListDocument.Load(oldFile.FullName);

                // Play on the new VM (will always create new item at the end)
                NewVm.TaskPage.CreateNewActionListCommand.Execute(NewVm.TaskListRootFolder);
                var allTaskLists = NewVm.TaskListRootFolder.Children;
                // The cast expects the appended child to be an MPZTaskListRootVM; any other type
                // throws InvalidCastException, which the general catch handles.
                var newTaskList = (MPZTaskListRootVM)allTaskLists[^1];
                // Drops the last four characters, assumed to be an extension like ".xml":
                // "orders.xml" becomes "orders"; a name shorter than four characters throws.
                newTaskList.FileName = oldFile.Name[..^4];

                ConvertTasks(taskListDocument, newTaskList);

                if (oldMetadataFile.Exists)
                {
                    // Splits only at the first newline, so the first line is discarded:
                    // "title\nstep one\nstep two" gives the description "step one\nstep two". A
                    // file with no newline leaves the description unchanged.
                    string[] content = File.ReadAllText(oldMetadataFile.FullName).Split('\n', 2);
                    if (content.Length == 2)
                    {
                        newTaskList.Description = content[1].Trim();
                    }
                }

                logger.Info("Finished converting task list {relPath} - Deleting leftover files...", relPath);
                // Reached only after conversion finished, so any earlier exception keeps the old
                // files for another attempt.
                oldFile.Delete();
                if (oldMetadataFile.Exists)
                {
                    oldMetadataFile.Delete();
                }
            }
            catch (XmlException ex)
            {
                logger.Error("The task list {relPath} seems to be corrupted and cannot be converted! {exc}", relPath, ex);
            }
            catch (Exception ex) 
            {
                // Also catches the InvalidOperationException that ConvertTasks throws for a wrong
                // root element.
                logger.Error("The task list {relPath} could not be converted! {exc}", relPath, ex);
            }
        }

        private void ConvertTasks(XmlDocument oldTaskList, MPZTaskListRootVM newTaskList)
        {
            // A missing or wrongly named root element logs an error and throws, so the caller
            // keeps the old file.
            if (oldTaskList.DocumentElement?.Name != "root")
            {
                logger.Error("Expected 'root' as action list root node, got {actual}", oldTaskList.DocumentElement?.Name ?? "<NULL>");
                throw new InvalidOperationException("Unexpected task list root node: " + (oldTaskList.DocumentElement?.Name ?? "<NULL>"));
            }

            // Non-element nodes such as whitespace or comments are skipped; repeated head, body or
            // foot elements all append into the same group.
            foreach (XmlNode node in oldTaskList.DocumentElement.ChildNodes)
            {
                if (node is XmlElement el && el.Name == "head")
                {
                    ConvertChildren(el, newTaskList.TaskHead, newTaskList, Scope.HEAD);
                }
                else if (node is XmlElement el2 && el2.Name == "body")
                {
                    ConvertChildren(el2, newTaskList.TaskBody, newTaskList, Scope.BODY);
                }
                else if (node is XmlElement el3 && el3.Name == "foot")
                {
                    ConvertChildren(el3, newTaskList.TaskFoot, newTaskList, Scope.FOOT);
                }
                else if (node is XmlElement el4 && el4.Name != "bodyfilter")
                {
                    logger.Error("Unknown node found in task list root: {name}", el4.Name);
                }
            }
        }

        /// <summary>
        /// Only task elements are converted, each appended to newParent in document order; legacy
        /// converters call this again with their own group as newParent for nested tasks.
        /// </summary>
        public void ConvertChildren(XmlElement parent, AbsTaskGroupVM newParent, MPZTaskListRootVM newTaskList, Scope scope)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node is XmlElement el && el.Name == "task")
                {
                    var taskTypeAttr = el.GetAttributeNode("type");
                    if (taskTypeAttr == null)
                    {
                        logger.Error("Missing type attribute!");
                    } else
                    {
                        // Removing the attribute means the converter and any stored OuterXml see
                        // the element without it; the type is kept in LegacyType instead.
                        el.RemoveAttributeNode(taskTypeAttr);
                    }

                    // A missing type attribute looks up the empty string, which normally ends in a
                    // missing-converter placeholder with an empty type.
                    var legacyTask = LegacyTasks.GetInstance().GetLegacyTaskFor(taskTypeAttr?.Value ?? "");

                    if (legacyTask != null)
                    {
                        try
                        {
                            AbsTaskNodeVM? converted = legacyTask.Convert(el, newParent, newTaskList, scope, this);
                            // Null means the converter has nothing to add to this parent.
                            if (converted != null)
                            {
                                newParent.AddAndLinkChild(converted);
                            }
                        } catch(Exception ex)
                        {
                            // A failing converter becomes an ErrorTaskVM placeholder that keeps
                            // the markup, so conversion continues with the sibling tasks.
                            logger.Error("Task {taskName} could not be converted because an unhandled {excclass} occurred: {exc}",
                                legacyTask.GetType().Name, ex.GetType().Name, ex);

                            // Description falls back to the exception class name when the message
                            // is blank.
                            var errorDM = new ModelProcessor.Tasks.ErrorTask.ErrorTaskDM
                            {
                                LegacyType = taskTypeAttr?.Value ?? "",
                                Description = string.IsNullOrWhiteSpace(ex.Message) ? ex.GetType().Name : ex.Message,
                                MarkupText = el.OuterXml,
                                ErrorDescription = ex.ToString(),
                            };

                            newParent.AddAndLinkChild(new ModelProcessor.Tasks.ErrorTask.ErrorTaskVM(errorDM));
                        }
                    } else
                    {
                        logger.Warn("Missing converter for task type '{type}'", taskTypeAttr?.Value ?? "");

                        // Keeps the element's markup so the unknown task remains in the new list
                        // instead of being lost.
                        var errorDM = new ModelProcessor.Tasks.MissingTask.MissingTaskDM
                        {
                            LegacyType = taskTypeAttr?.Value ?? "",
                            Description = taskTypeAttr?.Value ?? "",
                            MarkupText = el.OuterXml
                        };

                        newParent.AddAndLinkChild(new ModelProcessor.Tasks.MissingTask.MissingTaskVM(errorDM));

                    }
                }
                else if (node is XmlElement el2)
                {
                    // Non-task elements are logged and dropped, and nothing is added for them.
                    logger.Error("Unknown element in task node: {name}", el2.Name);
                }
            }
        }

    }
}
