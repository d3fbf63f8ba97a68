/*
 * Holds one backend entry read from the debugserver list: a name, a description, and parameter
 * names paired by index with their allowed values.
 */
using System;

namespace IDETest
{
    class DLLClass
    {
        private String nameDLL;
        private String description;
        private String[] nameParameter;
        /// <summary>
        /// ValueParameter[j] lists the choices for NameParameter[j]; an empty inner array means the
        /// parameter takes free text.
        /// </summary>
        private String[][] valueParameter;
        public DLLClass()
        {
            // Strings start empty and arrays start null.
            nameDLL = description  = "";
            nameParameter = null;
            valueParameter = null;
        }
        public String NameDLL
        {
            get { return nameDLL; }
            set { nameDLL = value; }
        }
        public String Description
        {
            get { return description; }
            set { description = value; }
        }
        public String[] NameParameter
        {
            get { return nameParameter; }
            set { nameParameter = value; }
        }
        public String[][] ValueParameter
        {
            get { return valueParameter; }
            set { valueParameter = value; }
        }
    }
}
