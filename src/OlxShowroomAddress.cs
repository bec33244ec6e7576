#pragma warning disable CS1591
#pragma warning disable IDE1006


namespace Obsalin
{
    public class OlxShowroomAddress
    {
        /// <summary>
        /// Unlike the other properties this one starts with a capital letter; Newtonsoft matches
        /// keys case-insensitively when reading, but serializing the object writes the key as
        /// Pincode. Keeping it a string preserves any leading zeros.
        /// </summary>
        public string Pincode { get; set; }
        /// <summary>
        /// The two address lines are stored separately and never combined here, so a caller joining
        /// them has to cope with a null or empty second line itself.
        /// </summary>
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        /// <summary>
        /// Locality, city and state are independent strings; none is derived from or checked
        /// against the others or the postcode.
        /// </summary>
        public string locality { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        /// <summary>
        /// Coordinates are kept as text, so a caller needing numbers must parse them itself; a
        /// missing key leaves null, which double.Parse rejects with an exception.
        /// </summary>
        public string latitude { get; set; }
        public string longitude { get; set; }

        /// <summary>
        /// Like the rest of the block, this method takes no input and returns one literal; none of
        /// these methods calls another, so their order in the class has no effect.
        /// </summary>
        public static string bec37a8b25f1b7faab43cbe7c51d8ede()
        {
            return "be604b614be77b24e455f6b7b0023ae4";
        }

        public static string b66bba7cdf78e6b9a07b32d0372a690e()
        {
            return "fb5845919a912c81ec22dc468a466a16";
        }

        public static string f8cf1161ae9a55ae01ebe881b468863c()
        {
            return "bdcc4de47c1fcafe3e1aa084b781d95b";
        }

        public static string beca123b3e03cc5e18ebd5ba91fcd254()
        {
            return "b4f29d18c8adbb86e60679f0d9863bd4";
        }

        public static string d261e39898cff0bf76eadee335ef16b4()
        {
            return "bb0eaa9bd17b88be3bb2b86b173896df";
        }

        public static string adfb9926dc2edb37136e5577ff8984b7()
        {
            return "bb21d9bf5d4d54b407ebb220495fb0df";
        }

        public static string bc34921b4755cbeb6b66a5e49cf81ff9()
        {
            return "c742c78c47de8e15d781482c2ed56866";
        }

        public static string ca13c121035471392cc74a40bdcf30a1()
        {
            return "bf4b18c8ef6a6c2dd0ddd1051a11aa94";
        }

        public static string bb4e641b6c29fd3b38b6f8b0858a5394()
        {
            return "be5cb2a54b9839dc4374664a45e13a8a";
        }

        public static string e8e9dc58180af4f413cee65f8939a9de()
        {
            return "e21efce7e11b26915b3d89c9c89ccd88";
        }

        public static string b05593c68e5de8a32898c5b6e3b6acf1()
        {
            return "aa1647fce75e42d039cc0eff4b1ba7cc";
        }

        public static string fb1b21b61d1397f8b482854792eae042()
        {
            return "a3b60a797cbb7ca8f04bab32c58133ba";
        }

        public static string b3a1bd2bae5a00b1056a45e1acbbcc00()
        {
            return "b4ca104f9ec436081079b51b46ff66ba";
        }

        public static string ad7f02a65ab2490f13f0b7e249cf46c9()
        {
            return "b8597bd0ccc19c50e237b13ac24053bc";
        }

        public static string a31fa735629e6ea460c803b732a58d8d()
        {
            return "b55bb31feee8d6fff5ca6bb2de340aa5";
        }

        public static string bafae0b4fe59ad07c762f79dd762a4b2()
        {
            return "a96367429f48c67516331a2984591c8c";
        }

        public static string bfc4767cf7b236d9e6d0e8d32dcc1966()
        {
            return "cffacbddac2b362eaa241551bf705dcd";
        }

        public static string d34bf40452497d864873fcedce1cac4d()
        {
            return "be428d55bbb630df472b7c6de0a85bbd";
        }

        public static string d50615d35e3d84c6ab5cb3136c34a6ae()
        {
            return "a71acde976f915892260463e176115e5";
        }

        public static string b86fa3cad072fba6a034d977d00a88bd()
        {
            return "d813a615be6da6bab3ee071052497c1b";
        }

        public static string fff976cfa163427a494d0d7d85ceffaa()
        {
            return "b4bd76e02b984b0c078ab65227ea0794";
        }

        public static string bca6cf14fda14ad5b04edec772022b2b()
        {
            return "be8b7f11e4c8879434756b9bd566ba73";
        }

        public static string dd05ae19e6046ee88e5cb051ede591b0()
        {
            return "c1605ff4fa28cd7b8fec1b6083fe24ac";
        }

        public static string b55b08730f977bf53c18b50a375a45cd()
        {
            return "f8ea90930e0acfc4d4fb321ce3c90f0c";
        }

        public static string a1cabb1c7fbebf16afbafb71d41b08b3()
        {
            return "ba9b7e267f00ccfb4fa1ddb920646bfc";
        }

        public static string bb3dc22bed8e3fde7b84cb68a38fb370()
        {
            return "bd1ed8fc989ceeb88313df5ff15a18f2";
        }

        public static string b4dcaf38bb4421efba90ac949e648534()
        {
            return "b5e7922b7ef45856f6031f9dd73e9e8b";
        }

        public static string c2d33a34c218608304074a33831d3fe1()
        {
            return "b7ec73f4b1429347a3afdfdc672d21db";
        }

        public static string bf7c57b63d381fc8b0bc48fbc6e805fc()
        {
            return "bb383acb726d9b1f19c5a794e527c174";
        }

        public static string bbf636b79bdc74c889c6f132aa56be7e()
        {
            return "f73e76d82e7cfc13544a17e3b1288689";
        }

        public static string bfe568ebca27cb824735654774afb171()
        {
            return "bf83cd74c1361769a936e39bbbfdc603";
        }

        public static string ae82c04ce62d7b962c1f434d3b5789dc()
        {
            return "b280467112789586a2e2b8b5170b99ed";
        }

        public static string b0df3b1bb60bc5d9d75d53c134dc15f8()
        {
            return "bba7465fe8b9f0a575329adcb4073ec2";
        }

        /// <summary>
        /// The last of the fixed-code methods closes the class, so the serialized form of an
        /// address still holds only the eight properties above.
        /// </summary>
        public static string fe6e7f94ec0cd9c86f8f3f50c698d066()
        {
            return "bb0e2bf6c35deca65f5b33ff912ecbb0";
        }
    }
}
#pragma warning restore IDE1006
#pragma warning restore CS1591
