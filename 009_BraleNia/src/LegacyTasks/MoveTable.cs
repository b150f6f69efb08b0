/*
 * Converts a legacy moveTable element into a move table task. Each table entry is an indexed group
 * of attributes folded into one five-part RegexValueQuintuple. The parts are the file pattern, the
 * sheet, the old position, the text location and the new position. The parts with coordinates are
 * joined into single colon-separated strings.
 */
using ModelProcessor.Tasks.MoveTableTask;
using ModelProcessor.UI.Controls.DataGridPresets;
using ModelProcessorControls.DataClasses;
using BraleNia.Converter;
using System.Xml;
using Tasks = ModelProcessor.Tasks;
using ViewModels = ModelProcessor.CommonSource.MPZViewModels;

namespace BraleNia.LegacyTasks;

[LegacyTask("moveTable")]
internal sealed class MoveTable : AbsLegacyTask {
	protected override Tasks.AbsTaskNodeVM? ConvertTask(XmlElement taskNode, Tasks.TaskGroup.AbsTaskGroupVM? newParent, ViewModels.MPZTaskListRootVM newTaskList, TaskListConverter.Scope scope, TaskParams taskParameters, IChildrenConverter childrenConverter) {
/*	<task type="moveTable" fn_0="<0>" sheet_0="" posx_0="<1>" posy_0="<3>" text_0="<5>" textr_0="<6>" textc_0="<7>" nposx_0="<10>" nposy_0="<12>">
	<task type="moveTable" fn_0="<0>" sheet_0="<3>" posx_0="<10>" posy_0="<12>" text_0="" textr_0="<13>" textc_0="<14>" nposx_0="<12>" nposy_0="<13>" fn_1="<0>" sheet_1="<3>" posx_1="<10>" posy_1="<12>" text_1="" textr_1="<14>" textc_1="<15>" nposx_1="<12>" nposy_1="<15>">
*/
		var result = new MoveTableTaskDM();

		// A group exists only when fn_i is present. If fn_i is absent, the other attributes of
		// that index are left unread. Indexes 0 to 199 are probed, and gaps are skipped.
		for(int i = 0; i < 200; i++) {
			var fn = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "fn_" + i.ToString());
			if(fn is not null) {
				var parsed = new RegexValueQuintuple();
				parsed.First = fn;
				parsed.Second = AbsLegacyNode.ConsumeRegexValueAttribute(taskNode, "sheet_" + i.ToString()) ?? new("");
				// Joins the parts with ":". For example, posx_0="<1>" posy_0="<3>" gives
				// "<1>:<3>". A missing part concatenates as an empty string, so a missing posy
				// gives "<1>:".
				parsed.Third = new RegexValue(AbsLegacyNode.ConsumeStringAttribute(taskNode, "posx_" + i.ToString()) + ":" + AbsLegacyNode.ConsumeStringAttribute(taskNode, "posy_" + i.ToString()));
				// Three parts, so text_0="" textr_0="<6>" textc_0="<7>" gives ":<6>:<7>".
				parsed.Fourth = new RegexValue(AbsLegacyNode.ConsumeStringAttribute(taskNode, "text_" + i.ToString()) + ":" + AbsLegacyNode.ConsumeStringAttribute(taskNode, "textr_" + i.ToString()) + ":" + AbsLegacyNode.ConsumeStringAttribute(taskNode, "textc_" + i.ToString()));
				parsed.Fifth = new RegexValue(AbsLegacyNode.ConsumeStringAttribute(taskNode, "nposx_" + i.ToString()) + ":" + AbsLegacyNode.ConsumeStringAttribute(taskNode, "nposy_" + i.ToString()));
				result.Tables.Add(parsed);
			}
		}
		return new MoveTableTaskVM(result);
	}
}
