using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using System.Xml;
using Binding = System.ServiceModel.Channels.Binding;

namespace UpdateService
{
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class HaveApplicationNewsRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string appNamespace;

        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string infoKey;

        public HaveApplicationNewsRequestBody() { }

        public HaveApplicationNewsRequestBody(string appNamespace, string infoKey)
        {
            this.appNamespace = appNamespace;
            this.infoKey = infoKey;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetMessagesLevelRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string appNamespace;

        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string infoKey;

        public GetMessagesLevelRequestBody() { }

        public GetMessagesLevelRequestBody(string appNamespace, string infoKey)
        {
            this.appNamespace = appNamespace;
            this.infoKey = infoKey;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class HaveUnconditionalUpdateRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string appNamespace;

        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string infoKey;

        public HaveUnconditionalUpdateRequestBody() { }

        public HaveUnconditionalUpdateRequestBody(string appNamespace, string infoKey)
        {
            this.appNamespace = appNamespace;
            this.infoKey = infoKey;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetLastVersionRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string appNamespace;

        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string infoKey;

        public GetLastVersionRequestBody() { }

        public GetLastVersionRequestBody(string appNamespace, string infoKey)
        {
            this.appNamespace = appNamespace;
            this.infoKey = infoKey;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetUserHashRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string login;

        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string password;

        public GetUserHashRequestBody() { }

        public GetUserHashRequestBody(string login, string password)
        {
            this.login = login;
            this.password = password;
        }
    }

    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "UpdateService.UpdaterSoap")]
    [XmlSerializerFormat]
    public interface UpdaterSoap
    {
        [OperationContract(Action = "http://tempuri.org/GetIgnoreList", ReplyAction = "*")]
        Task<GetIgnoreListResponse> GetIgnoreListAsync(GetIgnoreListRequest request);

        [OperationContract(Action = "http://tempuri.org/GetExtraInfos", ReplyAction = "*")]
        Task<GetExtraInfosResponse> GetExtraInfosAsync(GetExtraInfosRequest request);

        [OperationContract(Action = "http://tempuri.org/HaveApplicationNews", ReplyAction = "*")]
        Task<HaveApplicationNewsResponse> HaveApplicationNewsAsync(HaveApplicationNewsRequest request);

        [OperationContract(Action = "http://tempuri.org/GetMessagesLevel", ReplyAction = "*")]
        Task<GetMessagesLevelResponse> GetMessagesLevelAsync(GetMessagesLevelRequest request);

        [OperationContract(Action = "http://tempuri.org/HaveUnconditionalUpdate", ReplyAction = "*")]
        Task<HaveUnconditionalUpdateResponse> HaveUnconditionalUpdateAsync(HaveUnconditionalUpdateRequest request);

        [OperationContract(Action = "http://tempuri.org/GetLastVersion", ReplyAction = "*")]
        Task<GetLastVersionResponse> GetLastVersionAsync(GetLastVersionRequest request);

        [OperationContract(Action = "http://tempuri.org/GetUserHash", ReplyAction = "*")]
        Task<GetUserHashResponse> GetUserHashAsync(GetUserHashRequest request);
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetIgnoreListRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string appNamespace;

        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string infoKey;

        public GetIgnoreListRequestBody() { }
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetExtraInfosRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string appNamespace;

        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string infoKey;

        public GetExtraInfosRequestBody() { }
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetIgnoreListResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string[] GetIgnoreListResult;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class GetIgnoreListRequest
    {
        [MessageBodyMember(Name = "GetIgnoreList", Namespace = "http://tempuri.org/", Order = 0)]
        public GetIgnoreListRequestBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class GetIgnoreListResponse
    {
        [MessageBodyMember(Name = "GetIgnoreListResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public GetIgnoreListResponseBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetExtraInfosResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string GetExtraInfosResult;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class GetExtraInfosRequest
    {
        [MessageBodyMember(Name = "GetExtraInfos", Namespace = "http://tempuri.org/", Order = 0)]
        public GetExtraInfosRequestBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class GetExtraInfosResponse
    {
        [MessageBodyMember(Name = "GetExtraInfosResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public GetExtraInfosResponseBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class HaveApplicationNewsResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public bool HaveApplicationNewsResult;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class HaveApplicationNewsRequest
    {
        [MessageBodyMember(Name = "HaveApplicationNews", Namespace = "http://tempuri.org/", Order = 0)]
        public HaveApplicationNewsRequestBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class HaveApplicationNewsResponse
    {
        [MessageBodyMember(Name = "HaveApplicationNewsResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public HaveApplicationNewsResponseBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetMessagesLevelResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public int GetMessagesLevelResult;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class GetMessagesLevelRequest
    {
        [MessageBodyMember(Name = "GetMessagesLevel", Namespace = "http://tempuri.org/", Order = 0)]
        public GetMessagesLevelRequestBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class GetMessagesLevelResponse
    {
        [MessageBodyMember(Name = "GetMessagesLevelResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public GetMessagesLevelResponseBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class HaveUnconditionalUpdateResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public bool HaveUnconditionalUpdateResult;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class HaveUnconditionalUpdateRequest
    {
        [MessageBodyMember(Name = "HaveUnconditionalUpdate", Namespace = "http://tempuri.org/", Order = 0)]
        public HaveUnconditionalUpdateRequestBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class HaveUnconditionalUpdateResponse
    {
        [MessageBodyMember(Name = "HaveUnconditionalUpdateResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public HaveUnconditionalUpdateResponseBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetLastVersionResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string GetLastVersionResult;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class GetLastVersionRequest
    {
        [MessageBodyMember(Name = "GetLastVersion", Namespace = "http://tempuri.org/", Order = 0)]
        public GetLastVersionRequestBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class GetLastVersionResponse
    {
        [MessageBodyMember(Name = "GetLastVersionResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public GetLastVersionResponseBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class GetUserHashResponseBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string GetUserHashResult;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class GetUserHashRequest
    {
        [MessageBodyMember(Name = "GetUserHash", Namespace = "http://tempuri.org/", Order = 0)]
        public GetUserHashRequestBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped = false)]
    public class GetUserHashResponse
    {
        [MessageBodyMember(Name = "GetUserHashResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public GetUserHashResponseBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public class UpdaterSoapClient : ClientBase<UpdaterSoap>, UpdaterSoap
    {
        public UpdaterSoapClient(EndpointConfiguration endpointConfiguration)
            : base(UpdaterSoapClient.GetBindingForEndpoint(endpointConfiguration), UpdaterSoapClient.GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public UpdaterSoapClient(EndpointConfiguration endpointConfiguration, string remoteAddress)
            : base(UpdaterSoapClient.GetBindingForEndpoint(endpointConfiguration), new EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public UpdaterSoapClient(EndpointConfiguration endpointConfiguration, EndpointAddress remoteAddress)
            : base(UpdaterSoapClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public UpdaterSoapClient(Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<GetIgnoreListResponse> UpdaterSoap.GetIgnoreListAsync(GetIgnoreListRequest request)
        {
            return base.Channel.GetIgnoreListAsync(request);
        }

        public Task<GetIgnoreListResponse> GetIgnoreListAsync(string appNamespace, string infoKey)
        {
            var inValue = new GetIgnoreListRequest();
            inValue.Body = new GetIgnoreListRequestBody();
            inValue.Body.appNamespace = appNamespace;
            inValue.Body.infoKey = infoKey;
            return ((UpdaterSoap)(this)).GetIgnoreListAsync(inValue);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<GetExtraInfosResponse> UpdaterSoap.GetExtraInfosAsync(GetExtraInfosRequest request)
        {
            return base.Channel.GetExtraInfosAsync(request);
        }

        public Task<GetExtraInfosResponse> GetExtraInfosAsync(string appNamespace, string infoKey)
        {
            var inValue = new GetExtraInfosRequest();
            inValue.Body = new GetExtraInfosRequestBody();
            inValue.Body.appNamespace = appNamespace;
            inValue.Body.infoKey = infoKey;
            return ((UpdaterSoap)(this)).GetExtraInfosAsync(inValue);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<HaveApplicationNewsResponse> UpdaterSoap.HaveApplicationNewsAsync(HaveApplicationNewsRequest request)
        {
            return base.Channel.HaveApplicationNewsAsync(request);
        }

        public Task<HaveApplicationNewsResponse> HaveApplicationNewsAsync(string appNamespace, string infoKey)
        {
            var inValue = new HaveApplicationNewsRequest();
            inValue.Body = new HaveApplicationNewsRequestBody();
            inValue.Body.appNamespace = appNamespace;
            inValue.Body.infoKey = infoKey;
            return ((UpdaterSoap)(this)).HaveApplicationNewsAsync(inValue);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<GetMessagesLevelResponse> UpdaterSoap.GetMessagesLevelAsync(GetMessagesLevelRequest request)
        {
            return base.Channel.GetMessagesLevelAsync(request);
        }

        public Task<GetMessagesLevelResponse> GetMessagesLevelAsync(string appNamespace, string infoKey)
        {
            var inValue = new GetMessagesLevelRequest();
            inValue.Body = new GetMessagesLevelRequestBody();
            inValue.Body.appNamespace = appNamespace;
            inValue.Body.infoKey = infoKey;
            return ((UpdaterSoap)(this)).GetMessagesLevelAsync(inValue);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<HaveUnconditionalUpdateResponse> UpdaterSoap.HaveUnconditionalUpdateAsync(HaveUnconditionalUpdateRequest request)
        {
            return base.Channel.HaveUnconditionalUpdateAsync(request);
        }

        public Task<HaveUnconditionalUpdateResponse> HaveUnconditionalUpdateAsync(string appNamespace, string infoKey)
        {
            var inValue = new HaveUnconditionalUpdateRequest();
            inValue.Body = new HaveUnconditionalUpdateRequestBody();
            inValue.Body.appNamespace = appNamespace;
            inValue.Body.infoKey = infoKey;
            return ((UpdaterSoap)(this)).HaveUnconditionalUpdateAsync(inValue);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<GetLastVersionResponse> UpdaterSoap.GetLastVersionAsync(GetLastVersionRequest request)
        {
            return base.Channel.GetLastVersionAsync(request);
        }

        public Task<GetLastVersionResponse> GetLastVersionAsync(string appNamespace, string infoKey)
        {
            var inValue = new GetLastVersionRequest();
            inValue.Body = new GetLastVersionRequestBody();
            inValue.Body.appNamespace = appNamespace;
            inValue.Body.infoKey = infoKey;
            return ((UpdaterSoap)(this)).GetLastVersionAsync(inValue);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        Task<GetUserHashResponse> UpdaterSoap.GetUserHashAsync(GetUserHashRequest request)
        {
            return base.Channel.GetUserHashAsync(request);
        }

        public Task<GetUserHashResponse> GetUserHashAsync(string login, string password)
        {
            var inValue = new GetUserHashRequest();
            inValue.Body = new GetUserHashRequestBody();
            inValue.Body.login = login;
            inValue.Body.password = password;
            return ((UpdaterSoap)(this)).GetUserHashAsync(inValue);
        }

        public virtual Task OpenAsync()
        {
            return Task.Factory.FromAsync(((ICommunicationObject)(this)).BeginOpen(null, null), new Action<IAsyncResult>(((ICommunicationObject)(this)).EndOpen));
        }

        public virtual Task CloseAsync()
        {
            return Task.Factory.FromAsync(((ICommunicationObject)(this)).BeginClose(null, null), new Action<IAsyncResult>(((ICommunicationObject)(this)).EndClose));
        }

        private static Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.UpdaterSoap))
            {
                var result = new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.Transport)
                {
                    MaxBufferSize = int.MaxValue,
                    ReaderQuotas = XmlDictionaryReaderQuotas.Max,
                    MaxReceivedMessageSize = int.MaxValue,
                    AllowCookies = true
                };
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.UpdaterSoap12))
            {
                var result = new System.ServiceModel.Channels.CustomBinding();
                var textBindingElement = new TextMessageEncodingBindingElement
                {
                    MessageVersion = MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, AddressingVersion.None)
                };
                result.Elements.Add(textBindingElement);
                var httpBindingElement = new HttpsTransportBindingElement
                {
                    AllowCookies = true,
                    MaxBufferSize = int.MaxValue,
                    MaxReceivedMessageSize = int.MaxValue
                };
                result.Elements.Add(httpBindingElement);
                return result;
            }
            throw new InvalidOperationException(string.Format("Não foi possível encontrar o ponto de extremidade com o nome '{0}'.", endpointConfiguration));
        }

        private static EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.UpdaterSoap))
                return new EndpointAddress("https://updates.example/webupdate/updater.asmx");

            if ((endpointConfiguration == EndpointConfiguration.UpdaterSoap12))
                return new EndpointAddress("https://updates.example/webupdate/updater.asmx");

            throw new InvalidOperationException(string.Format("Não foi possível encontrar o ponto de extremidade com o nome '{0}'.", endpointConfiguration));
        }

        public enum EndpointConfiguration
        {
            UpdaterSoap,
            UpdaterSoap12,
        }
    }
}
