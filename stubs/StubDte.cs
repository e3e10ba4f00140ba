// Stand-in for the Visual Studio editor's automation object. The extension only checks the DTE2 it
// is given against null, so this one refuses every call.
using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using EnvDTE80;

namespace EditorStubs {
    public class StubDte : RealProxy {
        private StubDte() : base(typeof(DTE2)) {
        }

        public static DTE2 Create() {
            return (DTE2)new StubDte().GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg) {
            return new ReturnMessage(new NotImplementedException(), (IMethodCallMessage)msg);
        }
    }
}
