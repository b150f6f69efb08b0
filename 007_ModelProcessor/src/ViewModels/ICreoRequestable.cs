/*
 * Lets a view model hand out the task node for a RequestKind and take that request's answer file,
 * logging through the given Logger.
 */
using ModelProcessor.Tasks;
using ReportUtil.Requests;
using System.IO;
using NLog;

namespace ModelProcessor.ViewModels {
  public interface ICreoRequestable {
    AbsTaskNodeDM GetCreoRequestNode(RequestKind request);
    void SetCreoRequestNodeAnswer(RequestKind request, FileInfo answerFile, Logger logger);
  }
}
