/// <summary>
/// A command that the controller creates and runs for the message name it was registered under.
/// </summary>
public interface ICommand {
    void Execute(IMessage message);
}
