using Xunit;

namespace PE.Tests.Licence
{
    // The licence checks of 013 with the dongle stand-ins: no key anywhere, so StartApp's decision
    // (frmMain: OpenLock false -> GetLockID 0 -> net lock 0 or not asked) ends in "TryOut".
    public class LicenceTests
    {
        [Fact]
        public void ProgrammableKey_NotFound()
        {
            PE.Lock.clsLock_SS ss = new PE.Lock.clsLock_SS();
            Assert.False(ss.OpenLock());
            Assert.False(ss.IsRight());
        }

        [Fact]
        public void LocalAndNetKeys_NotFound()
        {
            PE.Lock.clsLocalLock local = new PE.Lock.clsLocalLock();
            Assert.Equal(0, local.GetLockID());
            Assert.Equal(0, local.BeRightFullLock());
            Assert.Equal(0, new PE.NetLock.clsNetLock().BeRightFullLock());
        }
    }
}
