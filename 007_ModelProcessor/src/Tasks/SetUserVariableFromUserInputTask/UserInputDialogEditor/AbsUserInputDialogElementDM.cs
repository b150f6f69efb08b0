/*
 * Base for the nodes of a user-input dialog tree. By default Children returns a new empty
 * collection on each read, so HasChildren is false, and only a node that has a parent can be
 * deleted, which keeps the root in place.
 */
using System;
using System.Collections.ObjectModel;
using ModelProcessor.CommonSource;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.Tasks.SetUserVariableFromUserInputTask.UserInputDialogEditor
{
	public abstract class AbsUserInputDialogElementDM : AbsNode<AbsUserInputDialogElementDM>, IDeepCopyable<AbsUserInputDialogElementDM>
	{
		public override ObservableCollection<AbsUserInputDialogElementDM> Children => [];

		internal override bool HasChildren => Children?.Count > 0;

		internal override bool IsLeaf => false;

		public override bool CanBeDeleted => Parent != null;
		public abstract AbsUserInputDialogElementDM Clone();

		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}
