using Xunit;

public class ShellTests
{
	[Fact]
	public void ShellRunsAProgramAndReturnsWhatItPrintedEachTime()
	{
		Assert.Equal("hello\n", Shell.shell("echo", "hello"));
		Assert.Equal("again\n", Shell.shell("echo", "again"));
	}
}
