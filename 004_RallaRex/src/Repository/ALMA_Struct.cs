/*
 * Groups eight string fields in one value-type record; each is null until assigned.
 */
namespace RallaRex.Repository
{
    internal struct ALMA_Struct
    {
        public string operation;
        public string section;
        public string group;
        public string param;
        public string sub;
        public string ssub;
        public string value;
        public string error;
    }
}
