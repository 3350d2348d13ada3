namespace TELVILIO.Dto
{
    public class dtosmsConfig
    {
        public string servername { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string mask { get; set; }
        public string pattern { get; set; }
        public string port { get; set; }
        public string msgto { get; set; }
        public string message { get; set; }
        public bool isdefaultacct { get; set; }
    }
}
