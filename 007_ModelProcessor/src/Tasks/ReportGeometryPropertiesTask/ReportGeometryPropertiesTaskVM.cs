/*
 * Exposes the geometry report flags to the settings view. Each getter reads straight from the
 * shared data model. Each setter hands SetDmProperty three things: a lambda that writes one data
 * model field, the current value read through the getter, and the new value.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.ReportGeometryPropertiesTask;

/// <summary>
/// Viewmodel for the ReportGeometryPropertiesTask
/// </summary>
[SettingsView(typeof(ReportGeometryPropertiesTaskView))]
public sealed class ReportGeometryPropertiesTaskVM : AbsReportTaskVM
{
    /// <summary>
    /// The DataModel containing all settings for this task.
    /// </summary>
    private ReportGeometryPropertiesTaskDM Dm;

    /// <summary>
    /// Keeps a typed reference to the same data model handed to the base, so the flag properties
    /// can reach its geometry-specific fields.
    /// </summary>
    public ReportGeometryPropertiesTaskVM(ReportGeometryPropertiesTaskDM dm) : base(dm)
    {
        this.Dm = dm;
    }

    #region ViewBindings for xaml

    /// <inheritdoc cref="ReportGeometryPropertiesTaskDM.ReportMass" />
    public bool ReportMass
    {
        get => this.Dm.ReportMass;
        // The second argument is read through the getter, so it is the data model's value before
        // the lambda writes the new one.
        set => this.SetDmProperty(val => this.Dm.ReportMass = val,
            this.ReportMass, value);
    }

    /// <inheritdoc cref="ReportGeometryPropertiesTaskDM.ReportVolume" />
    public bool ReportVolume
    {
        get => this.Dm.ReportVolume;
        set => this.SetDmProperty(val => this.Dm.ReportVolume = val,
            this.ReportVolume, value);
    }

    /// <inheritdoc cref="ReportGeometryPropertiesTaskDM.ReportGravityCenter" />
    public bool ReportGravityCenter
    {
        get => this.Dm.ReportGravityCenter;
        set => this.SetDmProperty(val => this.Dm.ReportGravityCenter = val,
            this.ReportGravityCenter, value);
    }

    /// <inheritdoc cref="ReportGeometryPropertiesTaskDM.ReportBoundaryBox" />
    public bool ReportBoundaryBox
    {
        get => this.Dm.ReportBoundaryBox;
        set => this.SetDmProperty(val => this.Dm.ReportBoundaryBox = val,
            this.ReportBoundaryBox, value);
    }

    /// <inheritdoc cref="ReportGeometryPropertiesTaskDM.ReportSurfaceArea" />
    public bool ReportSurfaceArea
    {
        get => this.Dm.ReportSurfaceArea;
        set => this.SetDmProperty(val => this.Dm.ReportSurfaceArea = val,
            this.ReportSurfaceArea, value);
    }

    /// <inheritdoc cref="ReportGeometryPropertiesTaskDM.ReportInertia" />
    public bool ReportInertia
    {
        get => this.Dm.ReportInertia;
        // Same pattern as the other flags; this setter's lambda writes only ReportInertia.
        set => this.SetDmProperty(val => this.Dm.ReportInertia = val,
            this.ReportInertia, value);
    }
    #endregion
}
