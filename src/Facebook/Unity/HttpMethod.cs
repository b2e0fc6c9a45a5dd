/*
 * Enumeration of HTTP verbs; GET is zero, which makes it the default value.
 */
namespace Facebook.Unity
{
    public enum HttpMethod
    {
        GET = 0,
        POST = 1,
        DELETE = 2,
    }
}
