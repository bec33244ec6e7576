#pragma warning disable CS1591
#pragma warning disable IDE1006


namespace Obsalin
{
    public class OlxUserImages
    {
        /// <summary>
        /// Names stay lower-case with underscores so they match the response keys as written; a key
        /// absent from the response leaves this null.
        /// </summary>
        public string external_id { get; set; }

        /// <summary>
        /// A missing height key leaves the default 0, so a zero height can't be told apart from one
        /// that was never reported.
        /// </summary>
        public int height { get; set; }

        /// <summary>
        /// Held as long so ids beyond int's limit of 2,147,483,647 still fit.
        /// </summary>
        public long id { get; set; }

        public string url { get; set; }

        /// <summary>
        /// Each static method below returns the same literal on every call; being methods rather
        /// than properties, they are never written out when the object is serialized.
        /// </summary>
        public static string a3c12c4a9e6fa907690e277d057697d0()
        {
            return "b5cfed2c5233e7ea5ff3b5fef2b4b50c";
        }

        public static string bb57bb562eb80b5b2d3ab89f1f2b62a0()
        {
            return "b475bae7bb3fbc3aedb429f9e2ec8cbb";
        }

        public static string b0648d6d6ad1224fed3f78f479c868eb()
        {
            return "a947e9a115b523f3c14b76448ffcc066";
        }

        public static string baba898b05cc7ffa95bce4b11907c746()
        {
            return "b689dfb70bb28f21abb9ebc6e10001cd";
        }

        public static string b7c79d27874f4d752be869e5bf996d2d()
        {
            return "d81de9287a0c40df44a06d16b5a075a4";
        }

        public static string b06f1ce51cd1e05dc8182322f31234f2()
        {
            return "b6f2511ffc71bc03693ebf9ee263a712";
        }

        public static string ab57466eabd1d41558486c384f198112()
        {
            return "b8c80da196648a21b4d2ce0dbc5048d5";
        }

        public static string bb27e4844f9fdbc00e3db2ed24a3ee3b()
        {
            return "b637c87d4788bbeaac53c88b0a00537b";
        }

        public static string e07f6cd1fcd4c8784896a24419be2263()
        {
            return "b0bb3b45029b79a3998999896c284fd6";
        }

        public static string b8df45be7eb2c04b3ea5f7859a0fef03()
        {
            return "f4eeba15c196fea5b55fd6680ccd9e99";
        }

        public static string b9f553a1dab6bba5c23bd8e577ed13e4()
        {
            return "bcead52b79be528b9bbc2baf719f24fb";
        }

        public static string be9c064a8b7afbef794ea2ebb6a0552b()
        {
            return "dae1a3eea8990f4e204feb2d8e5d1275";
        }

        public static string b0028e9b15cd89749eabd56b9576dc4c()
        {
            return "a8d95159f6ca683ae42c51c0f593547b";
        }

        public static string bd802ede53ab902c896b98286db37ece()
        {
            return "b50b392d0ca4b85d390e5c2c9dbbf4fe";
        }

        public static string b9222295e56197bbf5bbf99a9bf2572b()
        {
            return "e3fd95388d81ff29acd1df5912511a51";
        }

        public static string a3d49436904370fecd61a6a8535f2389()
        {
            return "a427990af4936fea90789c0d27daeac6";
        }

        public static string d43ce303d8fd94d46e6bffc9122f9e05()
        {
            return "f97003570214e8b704c37460d1433b9c";
        }

        public static string bdcbcb5bb9f2d4033dde0fbbf443fb16()
        {
            return "b74c61a37e65f26bf811cf8cc0e18ec3";
        }
    }
}
#pragma warning restore IDE1006
#pragma warning restore CS1591
