namespace RenneVo.Extensibility.ServiceReference1 {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://jobimport.example/", ConfigurationName="ServiceReference1.ETADirectIntSoap")]
    public interface ETADirectIntSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://jobimport.example/ETADirectJobImport", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ETADirectJobImport();
    }
}
