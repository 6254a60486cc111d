namespace rjo150c
{
	/// <summary>OPERATION FOR -
	///  getting multiple entity values
	/// </summary>
	internal class AWK : AWl
	{
		/// <summary>Prepares the inputs for reading the attributes of a single entry.</summary>
		protected internal override void Sx(Iq ic)
		{
			string dnStr;
			string dnStr2;
			dnStr = ic.SH("dn");
			if (Cq.Wh(dnStr))
			{
				dnStr2 = Cq.t(ic.SH("BaseDN"), "");
				dnStr2 = AWh.W(dnStr2, ic.SH("Server"));
				ic.SR("dn", dnStr2);
			}
			else
			{
				dnStr = Cq.t(ic.SH("dn"), "");
				dnStr = AWh.W(dnStr, ic.SH("Server"));
				ic.SR("dn", dnStr);
			}
			if (Cq.Wh(ic.SH("filter")))
			{
				ic.SR("filter", "objectClass=*");
			}
			// A base-object scope limits the search to the dn entry itself, not its children.
			ic.SR("Scope", "BASEOBJECT");
		}

		/// <summary>Set output fields from the LDAP tree data.</summary>
		protected internal override void SY(Iq ic)
		{
			string v1 = "ldap:";
			string[] attrNames = ic.Sq(v1 + "*");
			yC<yC<string>> attrValues = new yC<yC<string>>();
			for (int attrCount = 0; attrCount < attrNames.Length; attrCount += 1)
			{
				yC<string> attrVals = new yC<string>();
				for (int valCount = 0; valCount < ic.SS(attrNames[attrCount]); valCount += 1)
				{
					attrVals.Add(ic.Si(attrNames[attrCount], valCount));
				}
				attrValues.Add(attrVals);
			}
			this.p.Si().Si("*");
			for (int attrCount = 0; attrCount < attrNames.Length; attrCount += 1)
			{
				for (int valCount = 0; valCount < attrValues.r(attrCount).F(); valCount += 1)
				{
					// Removes the ldap: prefix, so ldap:cn becomes AttributeName cn; an attribute
					// with three values yields three rows that share that name.
					this.p.HN("AttributeName#", attrNames[attrCount].Substring(v1.Length));
					this.p.HN("AttributeValue#", attrValues.r(attrCount).r(valCount));
					this.p.SV();
				}
			}
		}
	}
}
