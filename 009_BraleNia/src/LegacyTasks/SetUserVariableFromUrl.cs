/*
 * Converts a legacy setUserVariableFromUrl element into a URL fetch task that stores its result in
 * a user variable. It attaches a matching empty global variable to TaskResources when none with
 * that name exists. If an xslt attribute is present, it appends a transform task that rewrites
 * that same variable. All created tasks share one diagnostics array and the same task parameters.
 */
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.CommonSource.ObservableCollectionExtensions;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.GlobalUserVariableTask;
using ModelProcessor.Tasks.SetUserVariableFromUrlTask;
using ModelProcessor.Tasks.TaskGroup;
using ModelProcessor.Tasks.TransformXsltTask;
using BraleNia.Converter;
using static BraleNia.Converter.TaskListConverter;
using System;
using System.Linq;
using System.Xml;

namespace BraleNia.LegacyTasks;

[LegacyTask("setUserVariableFromUrl")]
internal sealed class SetUserVariableFromUrl : AbsLegacyTask
{
    protected override AbsTaskNodeVM? ConvertTask(
        XmlElement taskNode,
        AbsTaskGroupVM newParent,
        MPZTaskListRootVM newTaskList,
        Scope scope,
        TaskParams taskParameters,
        IChildrenConverter childrenConverter
    )
    {
        // xslt is not part of the URL task's data; it only decides whether a transform task
        // follows.
        var xslt = ConsumeStringAttribute(taskNode, "xslt") ?? "";
        // The name attribute is the variable and value is the URL. SSO is fixed off and the accept
        // type is fixed to Custom. Missing flags read as false and missing texts as empty strings.
        var dm = new SetUserVariableFromUrlTaskDM
        {
            VariableName = ConsumeStringAttribute(taskNode, "name") ?? "",
            URL = ConsumeStringAttribute(taskNode, "value") ?? "",
            UseWtcCsrfToken = ConsumeBoolAttribute(taskNode, "csrf") ?? false,
            EnableProxyServer = ConsumeBoolAttribute(taskNode, "proxy") ?? false,
            UseUserNameAndPassword = ConsumeBoolAttribute(taskNode, "usrcred") ?? false,
            UseSSO = false,
            Username = ConsumeStringAttribute(taskNode, "usrname") ?? "",
            Password = ConsumeStringAttribute(taskNode, "usrpass") ?? "",
            ProxyURL = ConsumeStringAttribute(taskNode, "proxyurl") ?? "",
            ProxyUserName = ConsumeStringAttribute(taskNode, "proxyname") ?? "",
            ProxyPassword = ConsumeStringAttribute(taskNode, "proxypass") ?? "",
            PostVariables = ConsumeStringAttribute(taskNode, "post") ?? "",
            RestAcceptMimeType = RestAcceptMimeType.Custom,
        };
        var vm = new SetUserVariableFromUrlTaskVM(dm);
        // The global variable takes its name from the created task, so both use the name vm
        // reports as VariableName.
        var globalVarVM = new GlobalUserVariableVM(new GlobalUserVariableDM
        {
            Name = vm.VariableName,
            Value = "",
        });
        var defaultDiagnostics = CollectDiagnostics(taskNode).ToArray();
        taskParameters.ApplyTo(vm);
        taskParameters.ApplyTo(globalVarVM);
        vm.Diagnostics.AddRange(defaultDiagnostics);
        globalVarVM.Diagnostics.AddRange(defaultDiagnostics);

        // Add to TaskResources if no matching GlobalUserVariable exists
        if (!newTaskList.TaskResources.FoldlDfs(
                false,
                (bool acc, TreeViewItemVM node) =>
                {
                    // Once any GlobalUserVariableVM matches the name, ignoring case, the fold
                    // stays true and the new variable is not added.
                    if (acc) return true;
                    return node is GlobalUserVariableVM g
                        && g.Name.Equals(globalVarVM.Name, StringComparison.OrdinalIgnoreCase);
                }
            ))
        {
            newTaskList.TaskResources.AddAndLinkChild(globalVarVM);
        }

        // The fetch task is attached first, so the transform follows it in newParent and works on
        // the variable the fetch writes.
        newParent.AddAndLinkChild(vm);
        // A null, empty or whitespace-only xslt adds no transform task.
        if (!string.IsNullOrWhiteSpace(xslt))
        {
            // Input and output name the same variable, so the transform's result replaces the
            // fetched text in place.
            var transformXsltTaskDM = new TransformXsltTaskDM
            {
                InputVariableName = vm.VariableName,
                OutputVariableName = vm.VariableName,
                Xslt = xslt,
            };
            var transformXsltTaskVM = new TransformXsltTaskVM(transformXsltTaskDM);
            taskParameters.ApplyTo(transformXsltTaskVM);
            transformXsltTaskVM.Diagnostics.AddRange(defaultDiagnostics);
            newParent.AddAndLinkChild(transformXsltTaskVM);
        }

        // Returns null because every task was attached in place.
        return null;
    }
}
