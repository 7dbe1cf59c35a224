// Stand-in for the EZGUI plug-in's keyboard interface (IKeyFocusable) and its commit delegate.
public delegate void EZKeyboardCommitDelegate(IKeyFocusable control);

public interface IKeyFocusable
{
	string Content { get; }
}
