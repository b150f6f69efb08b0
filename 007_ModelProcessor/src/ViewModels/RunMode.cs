/*
 * Four run modes: CURRENT, plus three batch modes that differ in which Creo session they use.
 */
namespace ModelProcessor.ViewModels {
  public enum RunMode { CURRENT, BATCH_SINGLE_CREO_SESSION, BATCH_INDIVIDUAL_CREO_SESSION, BATCH_CURRENT_RUNNING_CREO_SESSION}
}
