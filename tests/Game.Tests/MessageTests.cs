/*
 * Checks that one pipe-separated server tip line fills the tip message's id, success flag,
 * description, version, and the minimum version wrapped in a colour tag.
 */
using Xunit;

public class MessageTests
{
    [Fact]
    public void ServerNoticeLineIsParsedIntoTheTipMessage()
    {
        TipMsg msg = new TipMsg("1500|1|Server maintenance at 10:00|1.2|1.1");

        Assert.Equal(NetMessageType.REQ_SERVERTIP_ID, msg.MsgID);
        Assert.True(msg.Succeed);
        Assert.Equal("Server maintenance at 10:00", msg.RetDesc);
        Assert.Equal("1.2", msg.version);
        Assert.Equal("<color=#a223e3>1.1</color>", msg.minVersion);
    }
}
