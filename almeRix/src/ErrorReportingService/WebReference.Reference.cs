namespace almeRix.ErrorReportingService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SendErrorReportCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}

namespace almeRix.LicensingService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ActivateCompletedEventHandler(object sender, ActivateCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void RegisterTrialCompletedEventHandler(object sender, RegisterTrialCompletedEventArgs e);
}
