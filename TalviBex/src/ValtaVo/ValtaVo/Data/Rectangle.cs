using System;

using TalviBex;

namespace ValtaVo.ValtaVo.Data
{
	/// <summary>
	/// Class representing a ValtaVo rectangle (See GEORECT)
	/// </summary>
	public class Rectangle
	{
		public double X1;
		public double Y1;
		public double X2;
		public double Y2;

		/// <summary>
		/// Constructs an empty rectangle located at the given point.
		/// </summary>
		/// <param name="dX"> X of rectangle </param>
		/// <param name="dY"> Y of rectangle </param>
		public Rectangle(double dX, double dY)
		{
			// Both corners are set to the point, giving a zero-size rectangle for which IsEmpty is
			// true.
			Set(dX, dY);
		}

		/// <summary>
		/// Constructs a new rectangle by specifying coordinates of
		/// the rectangle as a set of four values.
		/// </summary>
		/// <param name="dX1"> X of first corner of rectangle </param>
		/// <param name="dY1"> Y of first corner of rectangle </param>
		/// <param name="dX2"> X of second corner of rectangle </param>
		/// <param name="dY2"> Y of second corner of rectangle </param>
		public Rectangle(double dX1, double dY1, double dX2, double dY2)
		{
			Set(dX1, dY1, dX2, dY2);
		}

		/// <summary>
		/// Constructs a Rectangle from a GEORECT structure
		/// </summary>
		/// <param name="geoRectangle"> An GEORECT structure representing a rect map size </param>
		/// <param name="ownerDocument">The owner document</param>
		public Rectangle(GEORECT geoRectangle, Document ownerDocument)
		{
			Set(geoRectangle, ownerDocument);
		}


		/// <summary>
		/// Constructs a Rectangle from a Rectangle structure
		/// </summary>
		/// <param name="rect"> An Rectangle structure representing a rect map size </param>
		public Rectangle(Rectangle rect)
		{
			Set(rect);
		}

		/// <summary>
		/// Constructs a GEORECT from a Rectangle
		/// </summary>
		/// <param name="ownerDocument">The owner document, as the mapUnitToMapPrecision conversion factor is required</param>
		/// <returns>The GEORECT structure</returns>
		public GEORECT ToGEORECT(Document ownerDocument)
		{
			// Manage conversion from map to document
			GEORECT newRect = new GEORECT();
			// Each coordinate goes through the document's unit converter. Set(GEORECT, Document)
			// applies the reverse conversion.
			newRect.X1 = ownerDocument.UnitsConverter.MapUnitToMapPrecision(X1);
			newRect.Y1 = ownerDocument.UnitsConverter.MapUnitToMapPrecision(Y1);
			newRect.X2 = ownerDocument.UnitsConverter.MapUnitToMapPrecision(X2);
			newRect.Y2 = ownerDocument.UnitsConverter.MapUnitToMapPrecision(Y2);
			return newRect;
		}

		/**
		 * Assigns new coordinates to this rectangle.
		 * @param rect An Rectangle structure representing a rect size.
		 */
		public void Set(Rectangle rect)
		{
			Set(rect.X1, rect.Y1, rect.X2, rect.Y2);
		}

		public void Set(double dX, double dY)
		{
			Set(dX, dY, dX, dY);
		}

		/**
		 * Sets the rectangle to the values passed in.
		 * @param dX1 The X coordinate of the first corner.
		 * @param dY1 The Y coordinate of the first corner.
		 * @param dX2 The X coordinate of the second corner.
		 * @param dY2 The Y coordinate of the second corner.
		 */
		public void Set(double dX1, double dY1, double dX2, double dY2)
		{
			X1 = dX1;
			Y1 = dY1;
			X2 = dX2;
			Y2 = dY2;
		}

		/// <summary>
		/// Set the rectangle from a GEORECT structure, taking into account dependencies in regards to owner document
		/// </summary>
		/// <param name="geoRectangle">The assigned GEORECT structure</param>
		/// <param name="ownerDocument">The owner document, as mapUnitToMapPrecision conversion factor is required</param>
		public void Set(GEORECT geoRectangle, Document ownerDocument)
		{
			// Manage conversion from document to map
			double x1 = ownerDocument.UnitsConverter.MapPrecisionToMapUnit(geoRectangle.X1);
			double y1 = ownerDocument.UnitsConverter.MapPrecisionToMapUnit(geoRectangle.Y1);
			double x2 = ownerDocument.UnitsConverter.MapPrecisionToMapUnit(geoRectangle.X2);
			double y2 = ownerDocument.UnitsConverter.MapPrecisionToMapUnit(geoRectangle.Y2);

			Set(x1, y1, x2, y2);
		}

		/// <summary>
		/// Gets the central location of the current Rectangle
		/// </summary>
		public Coordinates Center
		{
			get
			{
				// Midpoint of the two corners whatever their order: (0,0)-(4,2) gives (2,1).
				double dX = (X1 + X2) / 2.0;
				double dY = (Y1 + Y2) / 2.0;

				return new Coordinates(dX, dY);
			}
		}

		/// <summary>
		/// Gets the rectangle's perimeter
		/// </summary>
		public double Perimeter
		{
			get
			{
				// Abs keeps width and height non-negative for unnormalized corners. (4,2)-(0,0)
				// gives 2*(4+2) = 12.
				return 2.0 * (Math.Abs(X2 - X1) + Math.Abs(Y2 - Y1));
			}
		}

		/// <summary>
		/// Gets the rectangle's area
		/// </summary>
		public double Area
		{
			get
			{
				return Math.Abs(X2 - X1) * Math.Abs(Y2 - Y1);
			}
		}

		/// <summary>
		/// Gets the rectangle's width
		/// </summary>
		public double Width
		{
			get
			{
				return Math.Abs(X2 - X1);
			}
		}

		/// <summary>
		/// Gets the rectangle's height
		/// </summary>
		public double Height
		{
			get
			{
				return Math.Abs(Y2 - Y1);
			}
		}

		/**
		 * Adjusts this rectangle's size by the given increments.
		 * @param dX A x increment to this rectangle.
		 * @param dY A y increment to this rectangle.
		 * @return True if resizing is valid
		 */
		public bool Inflate(double dX, double dY)
		{
			// The inflate must insure normalized result
			bool bRes = false;

			// Compute the inflated rectangle
			double x1 = X1 - dX;
			// A negative increment shrinks the rectangle. With X1=0, X2=4 and dX=-3, x1=3 > x2=1,
			// so the call returns false and leaves the rectangle unchanged.
			double x2 = X2 + dX;
			double y1 = Y1 - dY;
			double y2 = Y2 + dY;

			// Resulting rectangle must be normalized
			if (IsRectNormalized(x1, y1, x2, y2))
			{
				Set(x1, y1, x2, y2);
				bRes = true;
			}

			return bRes;
		}

		/**
		 * translate this <code>Rectangle</code> the indicated distance via simple offset on coordinates.
		 * @param dX the x move distance
		 * @param dY the y move distance
		 */
		public void Offset(double dX, double dY)
		{
			X1 += dX;
			Y1 += dY;
			X2 += dX;
			Y2 += dY;
		}

		/**
		  Check self contains other Rect
		  Inputs : other Rectangle

		  Outputs : boolean 

		  Returns : boolean

		  Modifies : none

		  Effects : test the contains almost simple straight
		 */
		public bool Contains(Rectangle rect)
		{
			// Inner rectangle must be normalized
			bool bRes = false;
			// When either rectangle has X1 > X2 or Y1 > Y2, the result is false. Normalize first
			// for inverted corners.
			if (rect.IsRectNormalized() && IsRectNormalized())
			{
				// Edges are inclusive: a rectangle contains itself and any rectangle sharing a
				// side with it.
				bRes = X1 <= rect.X1 && X2 >= rect.X2 && Y1 <= rect.Y1 && Y2 >= rect.Y2;
			}

			return bRes;
		}

		/**
		  Check self contains pt
		  Inputs : Point

		  Outputs : boolean 

		  Returns : boolean

		  Modifies : none

		  Effects : test the contains almost simple straight
		 */
		public bool Contains(Coordinates pt)
		{
			bool bRes = false;
			if (IsRectNormalized())
			{
				bRes = X1 <= pt.X && X2 >= pt.X && Y1 <= pt.Y && Y2 >= pt.Y;
			}
			return bRes;
		}

		public bool Contains(double x1, double y1, double x2, double y2)
		{
			bool bRes = false;

			// Inner rectangle must be valid and this one must too
			if (IsRectNormalized(x1, y1, x2, y2) && IsRectNormalized())
			{
				bRes = X1 <= x1 && X2 >= x2 && Y1 <= y1 && Y2 >= y2;
			}

			return bRes;
		}

		public bool Contains(double x, double y)
		{
			// A point is tested as a zero-size rectangle, so a point on an edge counts as
			// contained.
			return Contains(x, y, x, y);
		}

		/**
		  Check self intersects other Rect

		  Inputs : other Rectangle

		  Outputs : boolean

		  Returns : boolean

		  Modifies : none

		  Effects : test the intersects almost simple straight
		 */
		public bool Intersects(Rectangle rect)
		{
			// Inner rectangle must be normalized
			bool bRes = false;
			if (rect.IsRectNormalized() && IsRectNormalized())
			{
				// Inclusive bounds: rectangles that only share an edge or a corner count as
				// intersecting.
				bRes = !(this.X2 < rect.X1) && !(this.X1 > rect.X2) && !(this.Y2 < rect.Y1) && !(this.Y1 > rect.Y2);
			}

			return bRes;
		}

		public bool Intersects(double x1, double y1, double x2, double y2)
		{
			// Unlike the Rectangle overload, this one skips the normalization check and compares
			// the coordinates as given.
			return !(this.X2 < x1) && !(this.X1 > x2) && !(this.Y2 < y1) && !(this.Y1 > y2);
		}

		/**
		  Check self touches other Rect

		  Inputs : other Rectangle

		  Outputs : boolean

		  Returns : boolean

		  Modifies : none

		  Effects : test the touches almost simple straight
		 */
		public bool Touches(Rectangle rect)
		{
			// Self and other must be normalized
			bool bRes = false;

			if (IsRectNormalized() && rect.IsRectNormalized())
			{
				// True when the rectangles meet along a side or at a corner.
				bRes = Intersects(rect) && ((X1 == rect.X2 || X2 == rect.X1) || (Y1 == rect.Y2 || Y2 == rect.Y1));
			}

			return bRes;
		}

		/**
		  Extend the rectangle to include a point

		  Inputs : point coordinates

		  Outputs : computed rectangle

		  Returns : NA

		  Modifies : self

		  Effects : grows self so that it holds the point

		 */
		public void Union(double X, double Y)
		{
			// Grows only in the direction needed. This assumes the rectangle is normalized;
			// otherwise one side may move while the other already lies past the point.
			if (X < X1) X1 = X;
			if (X > X2) X2 = X;
			if (Y < Y1) Y1 = Y;
			if (Y > Y2) Y2 = Y;
		}

		public void Union(Rectangle rect)
		{
			// Adding both corners covers the whole rectangle only when rect is normalized.
			// Union(rect1, rect2) normalizes both first for that reason.
			Union(rect.X1, rect.Y1);
			Union(rect.X2, rect.Y2);
		}

		/**
		  Create an union of 2 rectangles

		  Inputs : 2 Rects

		  Outputs : computed rectangle

		  Returns : NA

		  Modifies : self

		  Effects : creates an union of 2 rects

		 */
		public void Union(Rectangle rect1, Rectangle rect2)
		{
			// The order matters: self must be normalized before the copy of rect2 is merged corner
			// by corner.
			this.Set(rect1);
			Normalize();
			// Normalizing a copy leaves the caller's rect2 untouched.
			Rectangle tmpRect2 = new Rectangle(rect2);
			tmpRect2.Normalize();
			Union(tmpRect2);
		}

		/**
		 * Normalizes this rectangle. This does not check the validity of the rectangle before normalizing it.
		 */
		public void Normalize()
		{
			double lTmp;

			if (X1 > X2)
			{
				lTmp = X1;
				X1 = X2;
				X2 = lTmp;
			}

			if (Y1 > Y2)
			{
				lTmp = Y1;
				Y1 = Y2;
				Y2 = lTmp;
			}
		}

		/**
		 * Inspects whether this rectangle is normalized.
		 * @return True if the rectangle is normalized.
		 */
		public bool IsRectNormalized()
		{
			return X1 <= X2 && Y1 <= Y2;
		}

		public bool IsEmpty()
		{
			// True only for a point rectangle. A segment with zero width but non-zero height is
			// not empty.
			return (X1 == X2 && Y1 == Y2);
		}

		private bool IsRectNormalized(double x1, double y1, double x2, double y2)
		{
			return x1 <= x2 && y1 <= y2;
		}

		private void SetNormalized(double x1, double y1, double x2, double y2)
		{
			X1 = Math.Min(x1, x2);
			Y1 = Math.Min(y1, y2);
			X2 = Math.Max(x1, x2);
			Y2 = Math.Max(y1, y2);
		}
	}
}
