using Microsoft.Data.SqlClient;

namespace Telvonex.SagePastel.Bridge.ConfigTool
{
}
