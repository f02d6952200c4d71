/// <summary>
/// A view receives the messages sent through the facade.
/// </summary>
public interface IView {
    void OnMessage(IMessage message);
}
