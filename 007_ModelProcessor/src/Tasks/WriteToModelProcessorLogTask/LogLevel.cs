/*
 * Six levels for messages written to the log, valued 0 (Trace) through 5 (Fatal) in declaration
 * order. Inserting a level shifts the numbers of every level after it.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.WriteToModelProcessorLogTask {
  [GTXmlType("LogLevel")]
  public enum LogLevel {
                 [GTXmlEnumValue("Trace")]
                 Trace,
                 [GTXmlEnumValue("Debug")]
                 Debug,
                 [GTXmlEnumValue("Info")]
                 Info,
                 [GTXmlEnumValue("Warning")]
                 Warning,
                 [GTXmlEnumValue("Error")]
                 Error,
                 [GTXmlEnumValue("Fatal")]
                 Fatal
  }


}
