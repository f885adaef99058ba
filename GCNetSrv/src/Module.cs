/*
 * Converts data between managed MiteZo value types and native tagXGO structures by reading and
 * writing raw memory at fixed byte offsets and strides. Native buffers and parameter arrays are
 * also freed through the unmanaged free routine. ToManaged copies native records into managed
 * arrays, and the ToNative overloads copy managed values into caller-provided native structures,
 * often only when the source's wVersion is zero. GetData and GetDataSize read the same size field
 * of a GCBuffer, and FreeParams uses ReleaseDataBuffer for each element before freeing the array
 * block. Application start-up forwards to the base CWinApp routines.
 */
using System;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using Microsoft.VisualC;

internal unsafe partial class Module
{
// Function 1: free
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
public extern static void free(void* p0);

// Function 2: delete
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
public extern static void @delete(void* p0);

// Function 3: InitApplication
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
public extern static void WinAppInitApplication(CWinApp* p0);

// Function 4: InitInstance
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
public extern static int WinAppInitInstance(CWinApp* p0);

// Function 5: GetData
//------------------------------------------------------------
// Get a pointer to the buffer

public static byte* GetData(GCBuffer* p)
{
// Stays null when the buffer reports a size of zero, so callers get null for an empty buffer.
byte* lpBuffer = default;
// The int at offset 1032 is the data size, the same field GetDataSize returns; only a nonzero size
// leads to a data pointer.
if(((int*)((nint)p + 1032))[0] != 0)
{ 
   // Offset 1028 holds an external data address, narrowed to 32 bits before it is used as a
   // pointer.
   uint lpBuffer1 = (uint)((int*)((nint)p + 1028))[0];
   // A zero address means the data sits inline at offset 4. For example, size 10 and address 0
   // return p+4, while size 10 and a nonzero address return that address.
   if(lpBuffer1 != 0)
      { 
        lpBuffer = (byte*)lpBuffer1;
}
                else
                   lpBuffer = ((byte*)((nint)p + 4));
}
return lpBuffer;
        }

// Function 6: GetDataSize
//------------------------------------------------------------
// Get the size of the buffer

public static uint GetDataSize(GCBuffer* p)
{
// Reads the size without checking which storage GetData would pick, so a nonzero result does not
// say whether the data is inline or external.
return ((uint*)((nint)p + 1032))[0];
        }

// Function 7: ReleaseDataBuffer
//------------------------------------------------------------
// Release buffer

public static void ReleaseDataBuffer(byte* pData)
        {
// A null pointer is skipped, so both absent elements and empty buffers pass through FreeParams
// without a call to free.
if(pData != null)
             { 
                free(pData);
}
        }

// Function 8: operator()
//============================================================
// wGCMarshaller
//============================================================

[SpecialName]
public static wGCMarshaller* Invoke(wGCMarshaller* p)
        {
            // Returns the marshaller pointer unchanged and performs no work.
            return p;
        }

// Function 9: wGCMarshaller
//------------------------------------------------------------

public static void InitMarshaller(wGCMarshaller* p)
        {
        }

// Function 10: FreeXGOFORMULAPARAMS
//------------------------------------------------------------
public static void FreeParams(wGCMarshaller* p, tagXGOFORMULAPARAMS* lpParams, int iSize)
		{
			// Zero or negative counts skip the per-element release, but the array block itself is
			// still freed below.
			if (iSize > 0)
			{

				// The first element starts 4 bytes into the block, and each element's first int is
				// the pointer to its data buffer.
				tagXGOFORMULAPARAMS* xgoParam = (tagXGOFORMULAPARAMS*)((nint)lpParams + 4);
				// Counts down from iSize, so it runs exactly iSize times with an 8-byte step. For
				// iSize 3, the pointers are read at offsets 4, 12 and 20.
				for (uint i = (uint)iSize; i > 0; i--)
				{
					ReleaseDataBuffer((byte*)((int*)xgoParam)[0]);
				    xgoParam = (tagXGOFORMULAPARAMS*)((nint)xgoParam + 8);
				}

			}
		    // The array is freed after its element buffers, because those buffer pointers are read
		    // from inside this block.
		    free(lpParams);
        }

// Function 11: FreeXGOQUERYPARAMS
//------------------------------------------------------------
public static void FreeParams(wGCMarshaller* p, tagXGOQUERYPARAMS* lpParams, int iSize)
		{
			if (iSize > 0)
			{

				// Same layout as the formula parameters: the first element is 4 bytes in, and each
				// 8-byte element begins with a buffer pointer.
				tagXGOQUERYPARAMS* xgoParam = (tagXGOQUERYPARAMS*)((nint)lpParams + 4);
				for (uint i = (uint)iSize; i > 0; i--)
				{
					ReleaseDataBuffer((byte*)((int*)xgoParam)[0]);
				    xgoParam = (tagXGOQUERYPARAMS*)((nint)xgoParam + 8);
				}

			}
		    // As with the formula overload, lpParams is freed even when iSize is not positive.
		    free(lpParams);
        }

// Function 12: GEOPOINT3D[] <-~ tagXGOPOINT3D*&
public static void ToManaged(wGCMarshaller* p, tagXGOPOINT3D* xgoStructIn, ref MiteZo.GEOPOINT3D[] gcStructOut)
        {
			int i;
			// The element count comes from the managed array, so the native block must hold at
			// least that many 10-byte records.
			int bound=gcStructOut.Length;

			for(i=0; i<bound; i++)
			{
			// Records are packed at 10 bytes: X is an int at +0, Y an int at +4 and Z a ushort at
			// +8. For i = 2, these are offsets 20, 24 and 28.
			gcStructOut[i].X=((int*)((nint)xgoStructIn + i*10))[0];
			gcStructOut[i].Y=((int*)((nint)xgoStructIn + 4 + i*10))[0];
			gcStructOut[i].Z=((ushort*)((nint)xgoStructIn + 8 + i*10))[0];
			}
		}

// Function 13: <-~
public static void ToManaged(wGCMarshaller* p, tagXGOCOLORS* xgoStructIn, ref System.Drawing.Color[] gcStructOut)
		{
			int i;
			// The leading short is the color count. A negative count makes the allocation throw
			// OverflowException before gcStructOut is replaced.
			System.Drawing.Color[] tgcStructOut=new System.Drawing.Color[((short*)xgoStructIn)[0]];
			tgcStructOut.Initialize();
			// The caller's reference is replaced by the new array before it is filled, so the
			// caller sees the freshly sized array.
			gcStructOut = tgcStructOut;

			if(tgcStructOut.GetLength(0)==((short*)xgoStructIn)[0])
			{
				for(i=0; i<((short*)xgoStructIn)[0]; i++)
				{
					
					// Each color is a 32-bit ARGB int, stored after the 2-byte count at a 4-byte
					// stride. Color i is read from offset 2+4i.
					System.Drawing.Color pc1=System.Drawing.Color.FromArgb(((int*)((nint)xgoStructIn + 2 + i*4))[0]);
					gcStructOut[i]=pc1;
				}
			}
		}

// Function 14: GEOTYPESUBTYPE[] <-~ tagXGOTYPESUBTYPE*
public static void ToManaged(wGCMarshaller* p, tagXGOTYPESUBTYPE* xgoStructIn, ref MiteZo.GEOTYPESUBTYPE[] gcStructOut)
		{
			// As with the points, the managed array's length sets how many 8-byte native records
			// are read.
			int bound=gcStructOut.GetLength(0);
			for(int i=0; i<bound; i++)
			{
				// The base is moved back 4 bytes and then index 1 is read, so Type comes from
				// offset 8i. For i = 1, that is offset 8.
				gcStructOut[i].Type=(uint)((int*)((nint)xgoStructIn - 4 + i*8))[1];
				// SubType is the second int of the same record, at offset 8i+4; for i = 1, offset
				// 12.
				gcStructOut[i].SubType=(uint)((int*)((nint)xgoStructIn + i*8))[1];
			}
		}

// Function 15: ~ <-~ GEOPOINT&,tagXGOPOINT*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOPOINT gcStructIn, tagXGOPOINT* xgoStructOut)
		{
			xgoStructOut->X=gcStructIn.X;
			xgoStructOut->Y=gcStructIn.Y;
		}

// Function 16: ~ <-~ GEOPOINT3D[]&,tagXGOPOINT3D*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOPOINT3D[] gcStructIn, tagXGOPOINT3D* xgoStructOut)
		{
			int i;
			// Mirrors ToManaged: the managed length decides how many 10-byte records are written,
			// and the native block must have room for them.
			int bound=gcStructIn.Length;

			for(i=0; i<bound; i++)
			{
			((int*)((nint)xgoStructOut + i*10))[0] = gcStructIn[i].X;
			((int*)((nint)xgoStructOut + 4 + i*10))[0] = gcStructIn[i].Y;
			((short*)((nint)xgoStructOut + 8 + i*10))[0] = (short)gcStructIn[i].Z;
			}
		}

// Function 17: ~ <-~ GEOPOINT3D&,tagXGOPOINT3D*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOPOINT3D gcStructIn, tagXGOPOINT3D* xgoStructOut)
		{
			xgoStructOut->X=gcStructIn.X;
			xgoStructOut->Y=gcStructIn.Y;
			// Z is narrowed to short, so values outside the 16-bit range wrap when written.
			xgoStructOut->Z=(short)gcStructIn.Z;
		}

// Function 18: ~ <-~ GEORECT&,tagXGORECT*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEORECT gcStructIn, tagXGORECT* xgoStructOut)
		{
		xgoStructOut->x1=gcStructIn.X1;
		xgoStructOut->x2=gcStructIn.X2;
		xgoStructOut->y1=gcStructIn.Y1;
		xgoStructOut->y2=gcStructIn.Y2;
		}

// Function 19: ~ <-~ GEOACCEL&,tagXGOACCEL*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOACCEL gcStructIn, tagXGOACCEL* xgoStructOut)
		{
		xgoStructOut->fVirt=gcStructIn.fVirt;
		xgoStructOut->key=gcStructIn.key;
		xgoStructOut->cmd=gcStructIn.cmd;
		}

// Function 20: ~ <-~ GEOBIFIELDS&,tagXGOBIFIELDS*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOBIFIELDS gcStructIn, tagXGOBIFIELDS* xgoStructOut)
		{
		// Fields are copied only for version 0. For any other version, the native structure is
		// left exactly as the caller passed it.
		if(gcStructIn.wVersion==0)
		{
		// The record size is always set to 40 and is not taken from the managed input.
		xgoStructOut->wBISize=40;
		xgoStructOut->biType=gcStructIn.biType;
		xgoStructOut->biSubType=gcStructIn.biSubType;
		xgoStructOut->dwBIx=gcStructIn.biX;
		xgoStructOut->dwBIy=gcStructIn.biY;
		xgoStructOut->dwBIxp=gcStructIn.biXP;
		xgoStructOut->dwBIyp=gcStructIn.biYP;
		xgoStructOut->wBIOrientation=gcStructIn.biOrientation;
		xgoStructOut->biSelectRect.bottom=gcStructIn.biSelectRect.Bottom;
		xgoStructOut->biSelectRect.top=gcStructIn.biSelectRect.Top;
		xgoStructOut->biSelectRect.left=gcStructIn.biSelectRect.Left;
		xgoStructOut->biSelectRect.right=gcStructIn.biSelectRect.Right;
		}
		}

// Function 21: ~ <-~ GEOCHECKSUMMARY&,tagXGOCHECKSUMMARY*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOCHECKSUMMARY gcStructIn, tagXGOCHECKSUMMARY* xgoStructOut)
		{
		bool bd = true;
			// The managed booleans become native 1 or 0 integers.
			xgoStructOut->bHasWarnErr=gcStructIn.bHasWarningsOrErrors==bd? 1 : 0;
		xgoStructOut->bHasFatalErr=gcStructIn.bHasFatalError==bd? 1 : 0;
		}

// Function 22: ~ <-~ GEODASHEDLINEITEM&,tagXGODASHEDLINEITEM*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEODASHEDLINEITEM gcStructIn, tagXGODASHEDLINEITEM* xgoStructOut)
		{
		xgoStructOut->dliColor=(int)gcStructIn.dliColor;
		xgoStructOut->dliWidth=gcStructIn.dliWidth;
		xgoStructOut->dliSpacing=gcStructIn.dliSpacing;
		// The dash pattern is written as the raw val of its wrapper type.
		xgoStructOut->dliDashDot=gcStructIn.dliDashDot.val;
		}

// Function 23: ~ <-~ GEODTMNODE&,tagXGODTMNODE*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEODTMNODE gcStructIn, tagXGODTMNODE* xgoStructOut)
		{
		xgoStructOut->dIdx=gcStructIn.I;
		xgoStructOut->dJdx=gcStructIn.J;
		}

// Function 24: ~ <-~ GEOFIELDSTORAGEDATA&,tagXGOFIELDSTORAGEDATA*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOFIELDSTORAGEDATA gcStructIn, tagXGOFIELDSTORAGEDATA* xgoStructOut)
		{
		bool be = true;
		// As with the other versioned structures, a nonzero wVersion writes nothing.
		if(gcStructIn.wVersion==0)
		{
		xgoStructOut->wFSDType=gcStructIn.wType;
		xgoStructOut->wFSDSubType=gcStructIn.wSubType;
		// The data size is cast to int, so a size above int.MaxValue becomes negative on the
		// native side.
		xgoStructOut->dwFSDDataSize=(int)gcStructIn.dwDataSize;
		xgoStructOut->bFSDSuccessful=gcStructIn.bSuccessful==be? 1 : 0;
		xgoStructOut->FLDID=gcStructIn.xgoFieldID;
		}
		}

// Function 25: ~ <-~ GEOFORMULAERROR&,tagFormulaError*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOFORMULAERROR gcStructIn, tagFormulaError* xgoStructOut)
		{

		xgoStructOut->lErrorCode=gcStructIn.lErrorCode;
		xgoStructOut->lErrorPos=gcStructIn.lErrorPos;
		xgoStructOut->lErrorLen=gcStructIn.lErrorLen;
		}

// Function 26: ~ <-~ GEOGEODETIC&,tagXGOGEODETIC*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOGEODETIC gcStructIn, tagXGOGEODETIC* xgoStructOut)
		{

		xgoStructOut->gdLambdaWGS=gcStructIn.gdLambdaWGS;
		xgoStructOut->gdPhiWGS=gcStructIn.gdPhiWGS;
		xgoStructOut->gdAltWGS=gcStructIn.gdAltWGS;
		xgoStructOut->gdLambda=gcStructIn.gdLambda;
		xgoStructOut->gdPhi=gcStructIn.gdPhi;
		xgoStructOut->gdAlt=gcStructIn.gdAlt;
		}

// Function 27: ~ <-~ GEOLAYERPROPERTYFIELD&,tagXGOLAYERPROPERTYFIELD*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOLAYERPROPERTYFIELD gcStructIn, tagXGOLAYERPROPERTYFIELD* xgoStructOut)
		{

		// Only version 0 copies the field ID and property type.
		if(gcStructIn.wVersion==0)
		{
		xgoStructOut->FLDID=gcStructIn.xgoFieldID;
		xgoStructOut->lpType=gcStructIn.xgoLayerPropID.val;
		}

		}

// Function 28: ~ <-~ GEOLINEAPP&,tagXGOLINEAPP*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOLINEAPP gcStructIn, tagXGOLINEAPP* xgoStructOut)
		{
		// Only version 0 copies the colors and widths; the colors are written as ints.
		if(gcStructIn.wVersion==0)
		{
		xgoStructOut->laColor1=(int)gcStructIn.laColor1;
		xgoStructOut->laColor2=(int)gcStructIn.laColor2;
		xgoStructOut->laWidth1=gcStructIn.laWidth1;
		xgoStructOut->laWidth2=gcStructIn.laWidth2;
		}
		}

// Function 29: ~ <-~ GEOOBJECTCOLOR&,tagXGOOBJECTCOLOR*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOOBJECTCOLOR gcStructIn, tagXGOOBJECTCOLOR* xgoStructOut)
		{
		xgoStructOut->ocSize=gcStructIn.ocSize;
		xgoStructOut->ocColor1=(int)gcStructIn.ocColor1;
		xgoStructOut->ocColor2=(int)gcStructIn.ocColor2;
		}

// Function 30: ~ <-~ GEOPROJECTION&,tagXGOPROJECTION*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOPROJECTION gcStructIn, tagXGOPROJECTION* xgoStructOut)
		{
		xgoStructOut->prLongitude=gcStructIn.prLongitude;
		xgoStructOut->prLatitude=gcStructIn.prLatitude;
		xgoStructOut->prAltitude=gcStructIn.prAltitude;
		xgoStructOut->prX=gcStructIn.prX;
		xgoStructOut->prY=gcStructIn.prY;
		xgoStructOut->prNewAltitude=gcStructIn.prNewAltitude;
		}

// Function 31: ~ <-~ GEOREALPOINT&,tagXGOREALPOINT*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOREALPOINT gcStructIn, tagXGOREALPOINT* xgoStructOut)
		{
		xgoStructOut->X=gcStructIn.X;
		xgoStructOut->Y=gcStructIn.Y;
		}

// Function 32: ~ <-~ GEOSHEETFIELDINFO&,tagSheetFieldInfo*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOSHEETFIELDINFO gcStructIn, tagSheetFieldInfo* xgoStructOut)
		{
		bool bf = true;
		// Only version 0 is copied, and each of the three flags becomes 1 or 0.
		if(gcStructIn.wVersion==0)
		{
		xgoStructOut->sfiVisible=gcStructIn.sfiVisible==bf? 1: 0;
		xgoStructOut->sfiTitlePosition=gcStructIn.sfiTitlePosition;
		xgoStructOut->sfiFrameKind=gcStructIn.sfiFrameKind;
		xgoStructOut->sfiValueNeeded=gcStructIn.sfiValueNeeded==bf? 1: 0;
		xgoStructOut->sfiForbidInput=gcStructIn.sfiForbidInput==bf? 1 : 0;
		}
		}

// Function 33: ~ <-~ GEOSORTFIELD&,tagXGOSORTFIELD*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOSORTFIELD gcStructIn, tagXGOSORTFIELD* xgoStructOut)
		{
		if(gcStructIn.wVersion==0)
		{
		xgoStructOut->wType=gcStructIn.sfType;
		xgoStructOut->wSubType=gcStructIn.sfSubType;
		xgoStructOut->FLDID=gcStructIn.sfFieldID;
		// The descending flag is copied as it is, with no 1/0 conversion.
		xgoStructOut->bSFDescending=gcStructIn.sfDescending;
		}
		}

// Function 34: ~ <-~ GEOTEXTOPTIONS&,tagXGOTEXTOPTIONS*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOTEXTOPTIONS gcStructIn, tagXGOTEXTOPTIONS* xgoStructOut)
        {
			if(gcStructIn.wVersion==0)
			{
		// The separator is narrowed to sbyte, so values above 127 become negative.
		xgoStructOut->ctoSeparator=(sbyte)gcStructIn.ctoSeparator;
		xgoStructOut->wUnused = gcStructIn.wUnused;
		xgoStructOut->ltoPragmaFlags=gcStructIn.ltoPragmaFlags;
			}
			}

// Function 35: ~ <-~ GEOTSTFNODE&,tagXGOTSTFNODE*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOTSTFNODE gcStructIn, tagXGOTSTFNODE* xgoStructOut)
		{
			xgoStructOut->wType=gcStructIn.Type;
			xgoStructOut->wSubType=gcStructIn.SubType;
			xgoStructOut->FLDID=gcStructIn.FieldID;
		}

// Function 36: ~ <-~ GEOUNIT&,tagXGOUNIT*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOUNIT gcStructIn, tagXGOUNIT* xgoStructOut)
		{
			xgoStructOut->rValue=gcStructIn.Value;
			xgoStructOut->wUnit=gcStructIn.Unit;
		}

// Function 37: ~ <-~ GEOXMLIMPORT&,tagXGOXMLIMPORT*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOXMLIMPORT gcStructIn, tagXGOXMLIMPORT* xgoStructOut)
        {
			// For any nonzero version, the native XML import settings are left untouched.
			if(gcStructIn.wVersion==0)
			{
		xgoStructOut->wInputKind=gcStructIn.wInputKind;
		xgoStructOut->lFlags=gcStructIn.lFlags;
		xgoStructOut->lNrLogErrors=gcStructIn.lNrLogErrors;
		xgoStructOut->lNrLogWarnings=gcStructIn.lNrLogWarnings;
			}
			}

// Function 38: ~ <-~ GEOZINFO&,tagXGOZINFO*
public static void ToNative(wGCMarshaller* p, ref MiteZo.GEOZINFO gcStructIn, tagXGOZINFO* xgoStructOut)
		{
	if(gcStructIn.wVersion==0)
	{
			xgoStructOut->ziUnit=gcStructIn.ziUnit;
		// The precision is narrowed to sbyte; the unit and shift are copied unchanged.
		xgoStructOut->ziPrecision=(sbyte)gcStructIn.ziPrecision;
		xgoStructOut->ziShift=gcStructIn.ziShift;
			}

		}

// Function 39: InitApplication
//============================================================
// CGCNetSrvApp
//============================================================

public static void InitApplication(CGCNetSrvApp* p)
        {
            // The application object is passed as its CWinApp base so the base start-up routine
            // runs.
            WinAppInitApplication((CWinApp*)p);
        }

// Function 40: InitInstance
public static int InitInstance(CGCNetSrvApp* p)
        {
            // The base result is discarded, and the method returns 1 whatever the base returned.
            WinAppInitInstance((CWinApp*)p);
            return 1;
        }

// Function 41: Dump
//=============================================================================
// CObject

public static void Dump(CObject* p, CDumpContext* dc)
        {
        }

// Function 42: AssertValid
public static void AssertValid(CObject* p)
        {
        }

// Function 43: Serialize
public static void Serialize(CObject* p, CArchive* ar)
        {
        }

// Function 44: DecodeInteger
//====================================================
// DecodeInteger
[return: MarshalAs(UnmanagedType.U1)]
public static bool DecodeInteger(int* lValue, void* pData, uint dwSize)
        {

            var bResult=false;

            // A zero size or null data pointer leaves bResult false and lValue unwritten.
            if(dwSize!=0)
			if(pData!=null)
            if(dwSize==2)
            {
            // A 2-byte value is sign-extended, so bytes FF FF give -1.
            lValue[0]=((short*)pData)[0];

            bResult=true;
            }
			else
			if(dwSize==1)
            {
            // A 1-byte value is zero-extended, so 0xFF gives 255.
            lValue[0]=((byte*)pData)[0];
            bResult=true;
            }
			else
			if(dwSize==4)
            {
            // Sizes other than 1, 2 or 4 fall through all branches, return false and leave lValue
            // unchanged.
            lValue[0]=((int*)pData)[0];

            bResult=true;
            }			


          return bResult;
        }



// Function 45: operator delete
public static void OperatorDelete(void* p)
        {
			// Forwards to the unmanaged delete routine.
			@delete(p);
        }

}
