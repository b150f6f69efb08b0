/*
 * Tests that Log turns lines fed one at a time through LogLine into a tree of Body, Run and Path
 * nodes, with statuses read after Conclude. The first test shows how statuses combine up the tree:
 * a warning path makes its run Warning, and an error in another run makes the body Error. It also
 * shows that a run and the whole log each keep their own text in LogContent. The second test
 * covers marker lines outside any run, and Clear resetting children, text and status.
 */
using LogTree;
using LogTree.SpecializedNodes;

namespace LogTree.Tests;

public class LogTests {
	[Fact]
	public void LinesBuildSectionsRunsAndPathsWithTheirStatus() {
		var log = new Log { Name = "run" };
		log.LogLine("Starting Execution of Body");
		log.LogLine("Run1 bracket.prt");
		log.LogLine("[Info] A1-B2 regenerated");
		log.LogLine("[Warn] A1 parameter missing");
		log.LogLine("Run2 plate.prt");
		log.LogLine("[Error] A1 export failed");
		log.LogLine("Finished Execution of Body");
		// Every status assertion below runs only after Conclude has been called.
		log.Conclude();

		var body = Assert.IsType<Body>(Assert.Single(log.Children));
		Assert.Equal(NodeStatus.Error, body.Status);
		Assert.Equal(2, body.Children.Count);

		var run1 = Assert.IsType<Run>(body.Children.ElementAt(0));
		Assert.Equal("bracket.prt", run1.Text);
		Assert.Equal(NodeStatus.Warning, run1.Status);
		var a1 = Assert.IsType<LogTree.SpecializedNodes.Path>(Assert.Single(run1.Children));
		Assert.Equal(NodeStatus.Warning, a1.Status);
		// A1 has one child node, which stays Ok while A1 itself is Warning.
		Assert.Equal(NodeStatus.Ok, Assert.Single(a1.Children).Status);
		Assert.Contains("[Warn] A1 parameter missing", run1.LogContent.GetText(0, run1.LogContent.TextLength));

		var run2 = Assert.IsType<Run>(body.Children.ElementAt(1));
		Assert.Equal(NodeStatus.Error, run2.Status);
		// The error line is found in the whole log's text, so the log's LogContent also holds
		// lines that belong to a run.
		Assert.Contains("[Error] A1 export failed", log.LogContent.GetText(0, log.LogContent.TextLength));
	}

	[Fact]
	public void MarkerLinesOutsideARunSetDisabledAndFilteredAndClearEmptiesTheLog() {
		var log = new Log();
		log.LogLine("A1 regenerated");
		log.LogLine("Task class Foo is disabled.");
		log.Conclude();
		// With only a path line and a disabled marker, the log itself ends Deactivated.
		Assert.Equal(NodeStatus.Deactivated, log.Status);

		log.Clear();
		Assert.Empty(log.Children);
		Assert.Equal(0, log.LogContent.TextLength);
		Assert.Equal(NodeStatus.Indeterminate, log.Status);

		log.LogLine("Discarded bracket.prt because it did not match the model filter.");
		log.LogLine("[Debug] detail");
		log.LogLine("A1 regenerated");
		log.Conclude();
		// The discard line makes the log Filtered, and the Debug line adds no node, since the log
		// has a single child below.
		Assert.Equal(NodeStatus.Filtered, log.Status);
		// A path seen before the clear gets a node in the tree again.
		Assert.Equal("A1", Assert.IsType<LogTree.SpecializedNodes.Path>(Assert.Single(log.Children)).LogId);
	}
}
