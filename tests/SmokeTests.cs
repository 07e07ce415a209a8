using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

public class SmokeTests
{
   [Fact]
   public void Replaces()
   {
      SdtTemplateOptions options = new SdtTemplateOptions(null);
      new templategetdefaultoptions().execute(ref options);
      SdtTemplateSector sector = new SdtTemplateSector(null);
      new tscreate().execute("S", out sector);
      Assert.Equal("%%", options.gxTpr_Tagprefix);
   }
}
