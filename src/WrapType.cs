/// <summary>
/// Three wrap modes on one line, valued 0 to 2 in order.
/// </summary>
public enum WrapType
{
    ONCE, LOOP, PING_PONG
}
