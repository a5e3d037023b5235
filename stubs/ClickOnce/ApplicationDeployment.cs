// Stand-in for the ClickOnce deployment host (System.Deployment.Application), which Mono does not
// provide: its System.Deployment assembly is empty. The program here is never installed through
// ClickOnce, so it reports that it is not network deployed.
using System;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        private ApplicationDeployment() { }

        public static bool IsNetworkDeployed => false;

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("应用程序未通过ClickOnce部署"); }
        }

        public Uri ActivationUri => null;
    }
}
