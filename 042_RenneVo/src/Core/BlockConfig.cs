/*
 * Describes how one block is configured: its guid, type, description and an array of parameters.
 * Each parameter holds a single value, a list value or name-to-value mappings, along with a config
 * type and a required flag. The parameter constructor starts both lists empty, so a new
 * parameter's lists are not null.
 */
using System;
using System.Collections.Generic;

namespace RenneVo.Core
{
	public class BlockConfig
	{
		public string BlockGuid { get; set; }
		public string BlockType { get; set; }
		public BlockConfigParam[] ConfigParams { get; set; }
		public string Description { get; set; }

		public BlockConfig()
		{
			
		}
    }

    public class BlockElementToVariableMapping
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class BlockConfigParam
    {
		public string Name { get; set; }
		public string Value { get; set; }
        public List<string> ArrayValue { get; set; }
        public List<BlockElementToVariableMapping> MappingValues { get; set; }
        public BlockConfigType Type {get; set;}
		public bool IsRequired {get; set;}

        public BlockConfigParam()
        {
            ArrayValue = new List<string>();
            MappingValues = new List<BlockElementToVariableMapping>();
        }
    }
}
