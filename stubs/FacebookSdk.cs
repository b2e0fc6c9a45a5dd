// Stand-in for the Facebook SDK types that src/Facebook/Unity names: no member of them is called.
namespace Facebook.Unity
{
    public interface IResult { }

    public class AccessToken { }
}
