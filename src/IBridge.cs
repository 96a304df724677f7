/// <summary>
/// A channel to the native side: Send goes out, Call comes in.
/// </summary>
public interface IBridge
{
    void Init();
    void Send(string data);
    void Call(string data);
}
