// Stand-in for the Windows Phone Toolkit's TransitionFrame: a frame whose page changes would be animated.
namespace Microsoft.Phone.Controls
{
    public class TransitionFrame : PhoneApplicationFrame
    {
    }
}
