namespace Timer{
   /// <summary>
   /// Static product text fields, all set to empty strings when the class is first used.
   /// </summary>
   internal class ProductInfo{
      public static  string ProductName;
      public static  string ProductVersion;
      public static  string ProductDescription;
      public static  string ProductCompany;
      public static  string ProductCopyright;

      static ProductInfo(){
         ProductName = "";
         ProductVersion = "";
         ProductDescription = "";
         ProductCompany = "";
         ProductCopyright = "";
      }
   }
}
