/*
 * Converts a legacy addFirstKEs task element into a create-feature task that is driven by an
 * embedded feature template. ConvertTask parses the YAML in FirstKEsYamlTemplate into an MTEStore.
 * It copies the legacy attributes onto that template's input fields through
 * ConsumeAndApplyToTemplate, then attaches the template's data model to a CreateFeatureTaskDM. An
 * absent attribute leaves the template default in place. An attribute whose target field cannot be
 * set produces an MTEFieldNotFound diagnostic but does not stop the conversion. If the YAML yields
 * no template at all, an ErrorTaskVM is returned instead.
 */
using System.Xml;
using BraleNia.Converter;
using MTE.FeatureTemplate;
using MTE.MTEData;
using System.Diagnostics.CodeAnalysis;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.CreateFeatureTask;
using ModelProcessor.Tasks.ErrorTask;
using ModelProcessor.Tasks.TaskGroup;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using MTE;
using ModelProcessor;
using ModelProcessor.CommonSource;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessorControls.DataClasses;
using System.Runtime.CompilerServices;
using ModelProcessor.CommonSource.Diagnostics;

namespace BraleNia.LegacyTasks;

/// <summary>
/// The key given to LegacyTask is the same string that ConvertTask writes into LegacyType on its
/// error path, so both name this converter.
/// </summary>
[LegacyTask("addFirstKEs")]
sealed class AddFirstKEs : AbsLegacyTask {
    /// <summary>
    /// This is the template text that ConvertTask loads on each call. Its input field names are the
    /// exact strings that the SetField calls below must match. Its generator steps run in order,
    /// and each move places the new item relative to the one before it. The resulting tree order is
    /// the coordinate system, then the XZ, XY and YZ planes, then the D1D2, D2D3 and D1D3 axes. The
    /// axis steps sit under an if on AxesEnabled. They refer to the planes through the same
    /// %field:...% placeholders, so a plane renamed through its field is still the one the axes
    /// reference.
    /// </summary>
    const string FirstKEsYamlTemplate = """
                                        metadata:
                                          title:
                                            en: 'Create Start Features'
                                            de: 'Start-KEs erzeugen'
                                          description:
                                            en: 'Create the start features, i.e., a coordinate system, three datum planes, and three axes.'
                                            de: 'Die Start-KEs erzeugen: Ein Koordinatensystem, drei Bezugsebenen und drei Achsen.'

                                        inputs:
                                          fields:
                                            - name: 'CSysName'
                                              type: 'string'
                                              default: 'C_T'
                                              caption:
                                                de: 'Name Koordinatensystem'
                                                en: 'Coordinate System Name'
                                            - type: 'group'
                                              caption:
                                                de: 'Einstellungen Ebenen'
                                                en: 'Datum Plane Settings'
                                              fields:
                                                - name: 'XZPlaneName'
                                                  type: 'string'
                                                  default: 'XZ_T_OBEN'
                                                  caption:
                                                    de: 'Name Ebene 2'
                                                    en: 'Datum Plane 2 Name'
                                                - name: 'XYPlaneName'
                                                  type: 'string'
                                                  default: 'XY_T_VORNE'
                                                  caption:
                                                    de: 'Name Ebene 1'
                                                    en: 'Datum Plane 1 Name'
                                                - name: 'YZPlaneName'
                                                  type: 'string'
                                                  default: 'YZ_T_RECHTS'
                                                  caption:
                                                    de: 'Name Ebene 3'
                                                    en: 'Datum Plane 3 Name'
                                            - name: 'AxesEnabled'
                                              type: 'checkGroup'
                                              default: true
                                              caption:
                                                de: 'Achsen erzeugen'
                                                en: 'Create Axes'
                                              fields:
                                                - name: 'D1D2AxisName'
                                                  type: 'string'
                                                  default: 'X_AXIS'
                                                  caption:
                                                    de: 'Name (Ebene 1, Ebene 2)'
                                                    en: 'Name (Plane 1, Plane 2)'
                                                - name: 'D2D3AxisName'
                                                  type: 'string'
                                                  default: 'Y_AXIS'
                                                  caption:
                                                    de: 'Name (Ebene 2, Ebene 3)'
                                                    en: 'Name (Plane 2, Plane 3)'
                                                - name: 'D1D3AxisName'
                                                  type: 'string'
                                                  default: 'Z_AXIS'
                                                  caption:
                                                    de: 'Name (Ebene 1, Ebene 3)'
                                                    en: 'Name (Plane 1, Plane 3)'
                                            - type: 'label'
                                              caption:
                                                de: 'Das Koordinatensystem wird nur erstellt, wenn an der ersten Position aktuell kein Koordinatensystem existiert. Bei allen Elementen wird vorher auf Namensdopplung getestet.'
                                                en: 'The coordinate system will only be created if no coordinate system exists at the first position in the feature tree. It is ensured that all newly-created elements will have unique names.'

                                        generator:
                                          steps:
                                            # ┌───────────────────────────────────────────────────┐
                                            # │ Create Coordinate System                          │
                                            # └───────────────────────────────────────────────────┘
                                            - create: 979 # csys
                                              skipIfExist: true
                                              createOpts: 'define_miss_elems' # Same as 1, same as ['define_miss_elems'], may be a list of strings and numbers
                                              tree:
                                                - element: 789 # 'csys_method'
                                                  type: 'int'
                                                  value: 6 # 'csys_default'
                                            - rename: # If 'name' is not given or empty, rename the previous feature
                                              to: '%field:CSysName%'
                                            - move:
                                              name: '%field:CSysName%'
                                              to: 'beginning'
                                            # ┌───────────────────────────────────────────────────┐
                                            # │ Create Datum Planes                               │
                                            # └───────────────────────────────────────────────────┘
                                            - create: 923 # datum
                                              name: '%field:XZPlaneName%'
                                              skipIfExist: true
                                              createOpts: 'define_miss_elems'
                                              tree:
                                                - element: 410 # 'dtmpln_constraints'
                                                  type: 'array'
                                                  value:
                                                    - element: 411 # dtmpln_constraint
                                                      type: 'array'
                                                      value:
                                                        - element: 412 # dtmpln_constr_type
                                                          type: 'int'
                                                          value: 8 # 'dtmpln_def_y'
                                            - move: # Defaults to previously-generated feature
                                              after: '%field:CSysName%'
                                            - create: 923 # datum
                                              name: '%field:XYPlaneName%'
                                              skipIfExist: true
                                              createOpts: 'define_miss_elems'
                                              tree:
                                                - element: 410 # 'dtmpln_constraints'
                                                  type: 'array'
                                                  value:
                                                    - element: 411 # dtmpln_constraint
                                                      type: 'array'
                                                      value:
                                                        - element: 412 # dtmpln_constr_type
                                                          type: 'int'
                                                          value: 9 # 'dtmpln_def_z'
                                            - move:
                                              after: '%field:XZPlaneName%'
                                            - create: 923 # datum
                                              name: '%field:YZPlaneName%'
                                              skipIfExist: true
                                              createOpts: 'define_miss_elems'
                                              tree:
                                                - element: 410 # 'dtmpln_constraints'
                                                  type: 'array'
                                                  value:
                                                    - element: 411 # dtmpln_constraint
                                                      type: 'array'
                                                      value:
                                                        - element: 412 # dtmpln_constr_type
                                                          type: 'int'
                                                          value: 7 # 'dtmpln_def_x'
                                            - move:
                                              after: '%field:XYPlaneName%'
                                            - if: '%field:AxesEnabled%'
                                              steps:
                                              # ┌───────────────────────────────────────────────────┐
                                              # │ Create Datum Axes                                 │
                                              # └───────────────────────────────────────────────────┘
                                              - create: 926 # datum_axis
                                                name: '%field:D1D2AxisName%'
                                                skipIfExist: true
                                                createOpts: 'define_miss_elems'
                                                tree:
                                                  - element: 2015 # dtmaxis_constraints
                                                    type: 'array'
                                                    value:
                                                      - element: 2016 # dtmaxis_constraint
                                                        type: 'array'
                                                        value:
                                                          - element: 2017 # dtmaxis_constr_type
                                                            type: 'int'
                                                            value: 1 # dtmaxis_constr_type_thru
                                                          - element: 2018 # dtmaxis_constr_ref
                                                            type: 'reference'
                                                            value: '%field:XZPlaneName%'
                                                            surface: 0 # Take the first surface created by the plane
                                                      - element: 2016 # dtmaxis_constraint
                                                        type: 'array'
                                                        value:
                                                          - element: 2017 # dtmaxis_constr_type
                                                            type: 'int'
                                                            value: 1 # dtmaxis_constr_type_thru
                                                          - element: 2018 # dtmaxis_constr_ref
                                                            type: 'reference'
                                                            value: '%field:XYPlaneName%'
                                                            surface: 0 # Take the first surface created by the plane
                                              - move:
                                                after: '%field:YZPlaneName%'
                                              - create: 926 # datum_axis
                                                name: '%field:D2D3AxisName%'
                                                skipIfExist: true
                                                createOpts: 'define_miss_elems'
                                                tree:
                                                  - element: 2015 # dtmaxis_constraints
                                                    type: 'array'
                                                    value:
                                                      - element: 2016 # dtmaxis_constraint
                                                        type: 'array'
                                                        value:
                                                          - element: 2017 # dtmaxis_constr_type
                                                            type: 'int'
                                                            value: 1 # dtmaxis_constr_type_thru
                                                          - element: 2018 # dtmaxis_constr_ref
                                                            type: 'reference'
                                                            value: '%field:XYPlaneName%'
                                                            surface: 0 # Take the first surface created by the plane
                                                      - element: 2016 # dtmaxis_constraint
                                                        type: 'array'
                                                        value:
                                                          - element: 2017 # dtmaxis_constr_type
                                                            type: 'int'
                                                            value: 1 # dtmaxis_constr_type_thru
                                                          - element: 2018 # dtmaxis_constr_ref
                                                            type: 'reference'
                                                            value: '%field:YZPlaneName%'
                                                            surface: 0 # Take the first surface created by the plane
                                              - move:
                                                after: '%field:D1D2AxisName%'
                                              - create: 926 # datum_axis
                                                name: '%field:D1D3AxisName%'
                                                skipIfExist: true
                                                createOpts: 'define_miss_elems'
                                                tree:
                                                  - element: 2015 # dtmaxis_constraints
                                                    type: 'array'
                                                    value:
                                                      - element: 2016 # dtmaxis_constraint
                                                        type: 'array'
                                                        value:
                                                          - element: 2017 # dtmaxis_constr_type
                                                            type: 'int'
                                                            value: 1 # dtmaxis_constr_type_thru
                                                          - element: 2018 # dtmaxis_constr_ref
                                                            type: 'reference'
                                                            value: '%field:XZPlaneName%'
                                                            surface: 0 # Take the first surface created by the plane
                                                      - element: 2016 # dtmaxis_constraint
                                                        type: 'array'
                                                        value:
                                                          - element: 2017 # dtmaxis_constr_type
                                                            type: 'int'
                                                            value: 1 # dtmaxis_constr_type_thru
                                                          - element: 2018 # dtmaxis_constr_ref
                                                            type: 'reference'
                                                            value: '%field:YZPlaneName%'
                                                            surface: 0 # Take the first surface created by the plane
                                              - move:
                                                after: '%field:D2D3AxisName%'
                                        """;

    /// <summary>
    /// Copies one optional legacy attribute onto one named template input. The attribute is read as
    /// a string. When it is missing, nothing is written and the template default stays, for example
    /// 'C_T' for CSysName.
    /// </summary>
    void ConsumeAndApplyToTemplate(XmlElement node, FeatureTemplateVM template, string localFieldName,
        string templateFieldName) {
        string? val = ConsumeStringAttribute(node, localFieldName);
        // SetField reports failure through its return value. A template field name that does not
        // exist is therefore turned into a diagnostic, and the remaining fields are still applied.
        if (val is not null && !template.Inputs.SetField(templateFieldName, val)) {
            PushDiagnostics(new MTEFieldNotFound{FieldName = templateFieldName});
        }
    }
    /// <summary>
    /// Builds the task in order: parse the template, apply the legacy attributes, attach the
    /// template's data model to the DM, and wrap the DM in a CreateFeatureTaskVM. The newParent,
    /// newTaskList, scope, taskParameters and childrenConverter parameters are not used in this
    /// method.
    /// </summary>
    protected override AbsTaskNodeVM ConvertTask([DisallowNull] XmlElement taskNode, AbsTaskGroupVM? newParent, MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
        // Generate the feature template DM
        CreateFeatureTaskDM metaDm = new();
        // A new store is created on every call, and the template edited below is taken from that
        // store.
        MTEStore store = new MTEStore();
        // The YAML is parsed from the constant above. Any parse problems are collected in
        // store.Errors, which the error path below reports.
        store.LoadMTEFile(FirstKEsYamlTemplate);
        // Only the first template is taken, and the YAML defines a single template.
        FeatureTemplateVM? featureTemplate = store.FeatureTemplates.FirstOrDefault();
        if (featureTemplate is null) {
            // Either parsing failed or it produced no template. The store's error messages are
            // joined with ' | ' into one description, so two errors A and B become 'A | B'. metaDm
            // is left unused on this path.
            return new ErrorTaskVM(new ErrorTaskDM {
                ErrorDescription = "Internal Error when parsing the included Add First Features template: " + string.Join(" | ", store.Errors),
                LegacyType = "addFirstKEs"
            });
        }
        // Find the local editable fields and write into the template inputs
        ConsumeAndApplyToTemplate(taskNode, featureTemplate, "coordname", "CSysName");
        // datum1name, datum2name and datum3name map to the XZ, XY and YZ planes, in the same order
        // in which the template creates those planes.
        ConsumeAndApplyToTemplate(taskNode, featureTemplate, "datum1name", "XZPlaneName");
        ConsumeAndApplyToTemplate(taskNode, featureTemplate, "datum2name", "XYPlaneName");
        ConsumeAndApplyToTemplate(taskNode, featureTemplate, "datum3name", "YZPlaneName");
        // axis1name, axis2name and axis3name fill the D1D2, D2D3 and D1D3 axis names. In the
        // template these axes pass through the plane pairs XZ/XY, XY/YZ and XZ/YZ respectively.
        ConsumeAndApplyToTemplate(taskNode, featureTemplate, "axis1name", "D1D2AxisName");
        ConsumeAndApplyToTemplate(taskNode, featureTemplate, "axis2name", "D2D3AxisName");
        ConsumeAndApplyToTemplate(taskNode, featureTemplate, "axis3name", "D1D3AxisName");
        // The axis flag defaults to true when absent, which matches the template's AxesEnabled
        // default, so a legacy task without the flag still creates the three axes. An explicit
        // false makes the generator skip the whole if block of axis steps.
        bool doAxes = ConsumeBoolAttribute(taskNode, "axis") ?? true;
        // Unlike the string fields, this field is always written, so a missing AxesEnabled field
        // is reported even when the legacy element has no axis attribute.
        if (!featureTemplate.Inputs.SetField("AxesEnabled", doAxes)) {
            PushDiagnostics(new MTEFieldNotFound { FieldName = "AxesEnabled" });
        }
        
        ConsumeBoolAttribute(taskNode, "datum");
        ConsumeBoolAttribute(taskNode, "coord");
        ConsumeBoolAttribute(taskNode, "mvcs");
        
#pragma warning disable MVVMTK0036
        // The DM receives the template's data model. metaDm is filled only here, which is after
        // every attribute has been applied to the template.
        metaDm.Template = featureTemplate.DataModel;
#pragma warning restore MVVMTK0036

        // The returned view model wraps the DM, which now carries the template with the converted
        // inputs.
        return new CreateFeatureTaskVM(metaDm);
    }
}
