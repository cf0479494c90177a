/*
 * Int-based connection states, with None at -1, apart from the 0–3 lifecycle.
 */
namespace cn.com.evbetra.Api
{
    public enum WebSocketState : int
    {
        None = -1,
        Connecting = 0,
        Open = 1,
        Closing = 2,
        Closed = 3,
    }
}
