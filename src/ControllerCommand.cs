/// <summary>
/// Base command whose virtual Execute does nothing unless a subclass overrides it.
/// </summary>
public class ControllerCommand : ICommand {

    public ControllerCommand() {
    }

    virtual public void Execute(IMessage message) {
    }
}
