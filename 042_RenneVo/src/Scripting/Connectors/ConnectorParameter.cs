using RenneVo.Core.Scripting;
using RenneVo.Scripting.Actions;

namespace RenneVo.Scripting.Connectors
{
    /// <summary>
    /// Required parameter for a connector.
    /// </summary>
    public class ConnectorParameter:ScriptParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorParameter"/> class.
        /// </summary>
        public ConnectorParameter()
            : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorParameter"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="description">The description.</param>
        /// <param name="value">The value.</param>
        public ConnectorParameter(string id, string description, string value)
            : base(id, description, value, new ParameterFormatterString())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorParameter"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="description">The description.</param>
        /// <param name="value">The value.</param>
        /// <param name="formatter">The formatter.</param>
        public ConnectorParameter(string id, string description, string value, ParameterFormatter formatter)
            : base(id, description, value, formatter)
        {
        }
    }
}
