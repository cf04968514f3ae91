using Autofac;
using EVVIVO.Apps.NativeClient.Contracts;
using EVVIVO.Persistence.Contracts;
using EVVIVO.Persistence.SQLite;

namespace EVVIVO.Apps.NativeClient.BaseClient.IOC
{
    public class ApiBaseClientModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ApiClient>().AsImplementedInterfaces().SingleInstance();
            builder.Register(c => new JsonSQLiteSerializedObjectStore(AttendedBotConstants.ClientStorage.SettingsFilePath))
                .As<ISerializedObjectStore>().SingleInstance();
            base.Load(builder);
        }
    }
}
