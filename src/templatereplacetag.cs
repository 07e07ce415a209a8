/*
 * Replaces every occurrence of one named tag in an html sector with a value. Two forms are
 * handled. The parameterised form is prefix, name and "(", then a width, a comma and R or L, then
 * the postfix; it takes the value padded to that width. The bare form, prefix plus name plus
 * postfix, takes the value as it is. executePrivate finds the next parameterised tag, S111 reads
 * its width digits from the shared cursor AV14i, the rest of the loop checks the comma and the
 * alignment, and the sector is rebuilt around the tag. Once no parameterised tag is left, every
 * bare tag is replaced in one call and the loop ends.
 */
using System;
using System.Web;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.Async;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Data.NTier.Drivers;
using GeneXus.Data.NTier.Drivers.MsSql;
using GeneXus.Web.Security;
using GeneXus.Programs;
using GeneXus.Storage;
namespace GeneXus.Programs
{
	public class templatereplacetag : GXProcedure
	{
		public templatereplacetag( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public templatereplacetag( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// Prefix and postfix come from the options; only the sector is passed back, changed
		/// through ref.
		/// </summary>
		public void execute( SdtTemplateOptions aP0_TemplateOptions ,
							 ref string aP1_HtmlSector ,
							 string aP2_tagnombre ,
							 string aP3_tagvalor )
		{
			this.AV24TemplateOptions = aP0_TemplateOptions;
			this.AV13HtmlSector = aP1_HtmlSector;
			this.AV20tagnombre = aP2_tagnombre;
			this.AV22tagvalor = aP3_tagvalor;
			initialize();
			executePrivate();
			aP1_HtmlSector=this.AV13HtmlSector;
		}

		public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
								   ref string aP1_HtmlSector ,
								   string aP2_tagnombre ,
								   string aP3_tagvalor )
		{
			templatereplacetag objtemplatereplacetag;
			objtemplatereplacetag = new templatereplacetag();
			objtemplatereplacetag.AV24TemplateOptions = aP0_TemplateOptions;
			objtemplatereplacetag.AV13HtmlSector = aP1_HtmlSector;
			objtemplatereplacetag.AV20tagnombre = aP2_tagnombre;
			objtemplatereplacetag.AV22tagvalor = aP3_tagvalor;
			objtemplatereplacetag.context.SetSubmitInitialConfig(context);
			objtemplatereplacetag.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objtemplatereplacetag);
			aP1_HtmlSector=objtemplatereplacetag.AV13HtmlSector;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((templatereplacetag)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		private void executePrivate( )
		{
			AV21tagNombreAux = AV24TemplateOptions.gxTpr_Tagprefix + AV20tagnombre + "(";
			AV18pos = 1;
			while ( AV18pos > 0 )
			{
				// The search always restarts at position 1 because each pass rewrites the sector;
				// the loop ends when no parameterised tag is left, or none can close.
				AV18pos = StringUtil.StringSearch( AV13HtmlSector, AV21tagNombreAux, 1);
				AV11error = 0;
				if ( AV18pos > 0 )
				{
					// The cursor starts just past "(", where the width digits should begin.
					AV14i = (long)(AV18pos+StringUtil.Len( AV21tagNombreAux));
					S111 ();
					if ( returnInSub )
					{
						cleanup();
						return;
					}
					// No digits, or digits that read as 0, leave the width at 0 and mark the tag
					// as malformed.
					AV15largo = (long)(NumberUtil.Val( AV17numstr, "."));
					if ( AV15largo == 0 )
					{
						AV11error = 1;
					}
					if ( AV11error == 0 )
					{
						// Exactly one comma must follow the digits; any other character marks the
						// tag as malformed.
						AV9c = StringUtil.Substring( AV13HtmlSector, (int)(AV14i), 1);
						if ( StringUtil.StrCmp(AV9c, ",") == 0 )
						{
							AV14i = (long)(AV14i+1);
						}
						else
						{
							AV11error = 1;
						}
					}
					if ( AV11error == 0 )
					{
						AV9c = StringUtil.Substring( AV13HtmlSector, (int)(AV14i), 1);
						// Upper-casing means lowercase r and l are accepted as well.
						AV9c = StringUtil.Upper( AV9c);
						if ( StringUtil.StrCmp(AV9c, "R") == 0 )
						{
							AV8alineacion = "R";
							AV14i = (long)(AV14i+1);
						}
						else
						{
							if ( StringUtil.StrCmp(AV9c, "L") == 0 )
							{
								AV8alineacion = "L";
								AV14i = (long)(AV14i+1);
							}
							else
							{
								AV11error = 1;
							}
						}
					}
					// The postfix is searched from the cursor even for a malformed tag, so
					// whatever lies between the alignment letter and the postfix, such as a
					// closing bracket, is dropped along with the tag.
					AV10end = StringUtil.StringSearch( AV13HtmlSector, AV24TemplateOptions.gxTpr_Tagpostfix, (int)(AV14i));
					if ( AV10end > 0 )
					{
						// Skips the postfix, whatever its length.
						AV10end = (long)(AV10end+StringUtil.Len( AV24TemplateOptions.gxTpr_Tagpostfix));
						// len counts the characters from just after the postfix to the end of the
						// sector.
						AV16len = (long)(StringUtil.Len( AV13HtmlSector)-AV10end+1);
						// The count of characters kept before the tag, e.g. a tag found at 11 keeps
						// 10; the position itself stays, so a tag at 1 doesn't end the loop.
						AV14i = (long)(AV18pos-1);
						// A malformed tag that still closes is cut out and nothing is put in its
						// place.
						if ( AV11error == 1 )
						{
							AV13HtmlSector = StringUtil.Substring( AV13HtmlSector, 1, (int)(AV14i))+StringUtil.Substring( AV13HtmlSector, (int)(AV10end), (int)(AV16len));
						}
						else
						{
							// With prefix "[", postfix "]", name N and sector "[N(5,R)]x", the tag
							// is found at 1 and the cursor moves to 4. The width is 5, the comma
							// moves the cursor to 6 and R moves it to 7. The postfix is at 8, so
							// end is 9 and len is 1, and the sector becomes the value padded on
							// the left to 5 characters, followed by x.
							if ( StringUtil.StrCmp(AV8alineacion, "R") == 0 )
							{
								// R right-aligns by padding with spaces on the left; L pads with
								// spaces on the right.
								AV23tagValorRelleno = StringUtil.PadL( AV22tagvalor, (short)(AV15largo), " ");
							}
							else
							{
								AV23tagValorRelleno = StringUtil.PadR( AV22tagvalor, (short)(AV15largo), " ");
							}
							AV13HtmlSector = StringUtil.Substring( AV13HtmlSector, 1, (int)(AV14i))+AV23tagValorRelleno+StringUtil.Substring( AV13HtmlSector, (int)(AV10end), (int)(AV16len));
						}
					}
					else
					{
						// No postfix follows, so no later tag can close: the bare tags are
						// replaced and the loop ends.
						AV18pos = 0;
					}
				}
				if ( AV18pos == 0 )
				{
					// Handles the bare tag, which takes the value unpadded; the loop then ends.
					AV21tagNombreAux = AV24TemplateOptions.gxTpr_Tagprefix + AV20tagnombre + AV24TemplateOptions.gxTpr_Tagpostfix;
					AV13HtmlSector = StringUtil.StringReplace( AV13HtmlSector, AV21tagNombreAux, AV22tagvalor);
				}
			}
			cleanup();
		}

		/// <summary>
		/// Collects the run of decimal digits starting at the cursor into numstr and leaves the
		/// cursor on the first non-digit.
		/// </summary>
		protected void S111( )
		{
			AV12fin = 0;
			AV17numstr = "";
			while ( AV12fin == 0 )
			{
				AV9c = StringUtil.Substring( AV13HtmlSector, (int)(AV14i), 1);
				AV19posc = StringUtil.StringSearch( "0123456789", AV9c, 1);
				if ( AV19posc > 0 )
				{
					AV17numstr = AV17numstr + AV9c;
					AV14i = (long)(AV14i+1);
				}
				else
				{
					AV12fin = 1;
				}
			}
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Resets the working strings; the position and width fields are set before use in each
		/// pass.
		/// </summary>
		public override void initialize( )
		{
			AV21tagNombreAux = "";
			AV17numstr = "";
			AV9c = "";
			AV8alineacion = "";
			AV23tagValorRelleno = "";
			context.Gx_err = 0;
		}

		private short AV11error ;
		private short AV12fin ;
		private int AV19posc ;
		private long AV18pos ;
		private long AV14i ;
		private long AV15largo ;
		private long AV10end ;
		private long AV16len ;
		private string AV20tagnombre ;
		private string AV22tagvalor ;
		private string AV21tagNombreAux ;
		private string AV17numstr ;
		private string AV9c ;
		private string AV8alineacion ;
		private string AV23tagValorRelleno ;
		private bool returnInSub ;
		private string AV13HtmlSector ;
		private string aP1_HtmlSector ;
		private SdtTemplateOptions AV24TemplateOptions ;
	}

}
