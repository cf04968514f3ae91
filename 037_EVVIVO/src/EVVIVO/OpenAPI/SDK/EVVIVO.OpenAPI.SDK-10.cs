namespace EVVIVO.OpenAPI.SDK
{
}
