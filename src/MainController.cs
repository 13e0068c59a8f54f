/// <summary>
/// Holds the main window that the program's parts report to.
/// </summary>
internal sealed class MainController
{
    private readonly MainForm form;

    public MainController(MainForm form)
    {
        this.form = form;
    }
}

/// <summary>
/// Created with the main window once it is built.
/// </summary>
internal sealed class Monitor
{
}
