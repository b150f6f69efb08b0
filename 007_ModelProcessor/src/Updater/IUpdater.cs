/*
 * Contract for updating: AsyncUpdate takes the current version string, and UpdateIsAvailable
 * reports when an update is found.
 */
using System.Threading.Tasks;
using System;

namespace ModelProcessor.Updater {
  internal interface IUpdater {
    internal event EventHandler<UpdateAvailableEventArgs> UpdateIsAvailable;
    internal Task AsyncUpdate(string currentVersion);
  }
}
