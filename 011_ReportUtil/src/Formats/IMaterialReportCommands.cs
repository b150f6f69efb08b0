using Microsoft.Data.Sqlite;
namespace ReportUtil.Formats;
/// <summary>
/// Each method returns a command rather than running it, so the caller decides when to execute it.
/// The material id pairs a material name with its current material entry.
/// </summary>
public interface IMaterialReportCommands
{
    /// <summary>
    /// Provides a command to report a material name.
    /// </summary>
    /// <param name="materialId">id of a material</param>
    /// <param name="materialName">name of a material</param>
    /// <returns>a command to write a material name</returns>
    SqliteCommand ReportMaterialNameCommand(int materialId, string materialName);
    /// <summary>
    /// Provides a command to report current material.
    /// </summary>
    /// <param name="materialId">id of a material</param>
    /// <param name="curmatName">name of current material</param>
    /// <returns>a command to write current material</returns>
    SqliteCommand ReportCurrentMaterialCommand(int materialId, string curmatName);
}
