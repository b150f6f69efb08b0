using Microsoft.Data.Sqlite;
using ReportUtil.Requests;

namespace ReportUtil.Formats;

/// <summary>
/// Represents the command operations for a parameter report format.
/// </summary>
public interface IParameterReportCommands
{
    /// <summary>
    /// Provides a command to report a parameter's value.
    /// </summary>
    /// <param name="paramId">id of a parameter</param>
    /// <param name="paramName">name of a parameter</param>
    /// <param name="paramValue">value of a parameter</param>
    /// <returns>a command to write a parameter and its value</returns>
    SqliteCommand ReportParameterValueCommand(int paramId, string paramName, string paramValue);

    /// <summary>
    /// Provides a command to report a parameter's type.
    /// </summary>
    /// <param name="paramId">id of a parameter</param>
    /// <param name="paramName">name of a parameter</param>
    /// <param name="paramType">type of a parameter</param>
    /// <returns>a command to write a parameter and its type</returns>
    SqliteCommand ReportParameterTypeCommand(int paramId, string paramName, string paramType);

    /// <summary>
    /// Provides a command to report wheter a parameter is designated.
    /// </summary>
    /// <param name="paramId">id of a parameter</param>
    /// <param name="paramName">name of a parameter</param>
    /// <param name="designated">designation of a parameter</param>
    /// <returns>a command to write a parameter and its designation</returns>
    SqliteCommand ReportParameterDesignatedCommand(int paramId, string paramName, bool designated);

    /// <summary>
    /// Provides a command to report the description of a parameter.
    /// </summary>
    /// <param name="paramId">id of a parameter</param>
    /// <param name="paramName">name of a parameter</param>
    /// <param name="paramDescr">description of a parameter</param>
    /// <returns>a command to write a parameter and its description</returns>
    SqliteCommand ReportParameterDescriptionCommand(int paramId, string paramName, string paramDescr);

    /// <summary>
    /// Provides a command to report when a parameter is relation driven.
    /// </summary>
    /// <param name="paramId">id of a parameter</param>
    /// <param name="paramName">name of a parameter</param>
    /// <param name="paramRelationKind">relation driven relation of a parameter</param>
    /// <returns>a command to write a parameter and its relation</returns>
    SqliteCommand ReportParameterRelationdrivenCommand(int paramId, string paramName, string paramRelationKind);

    /// <summary>
    /// Provides a command to report when a parameter is restricted.
    /// </summary>
    /// <param name="paramId">id of a parameter</param>
    /// <param name="paramName">name of a parameter</param>
    /// <param name="paramRestriction">restriction status of a parameter</param>
    /// <returns>a command to write a parameter and its restriction status</returns>
    SqliteCommand ReportParameterRestrictedCommand(int paramId, string paramName, string paramRestriction);

    /// <summary>
    /// Provides a command to report a parameter's unit.
    /// </summary>
    /// <param name="paramId">id of a parameter</param>
    /// <param name="paramName">name of a parameter</param>
    /// <param name="paramUnit">unit of the parameter</param>
    /// <returns>a command to write a parameter and its unit</returns>
    SqliteCommand ReportParameterUnitCommand(int paramId, string paramName, string paramUnit);
}
