/*
 * Declares the void callback types that Messenger listeners use, taking from zero to four typed
 * arguments.
 */
namespace SoltaDor
{
    public delegate void MessengerCallback();

    public delegate void MessengerCallback<T>(T arg1);

    public delegate void MessengerCallback<T, U>(T arg1, U arg2);

    public delegate void MessengerCallback<T, U, V>(T arg1, U arg2, V arg3);

    public delegate void MessengerCallback<T, U, V, W>(T arg1, U arg2, V arg3, W arg4);
}
