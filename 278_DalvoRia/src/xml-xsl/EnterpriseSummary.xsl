<?xml version="1.0" encoding="utf-8"?>
<!-- The enterprise tree's layout of the enterprise summary XML, for whatever rows and columns the
     summary holds: each element is a row (a tree node) showing its columns (its attributes and
     its child elements that hold only text) side by side, and the elements under it are its rows. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" />

  <xsl:template match="/">
    <TREENODES>
      <xsl:apply-templates select="*" />
    </TREENODES>
  </xsl:template>

  <xsl:template match="*">
    <TreeNode>
      <xsl:attribute name="Text">
        <xsl:for-each select="@*|*[not(*)]">
          <xsl:if test="position() &gt; 1"> | </xsl:if>
          <xsl:value-of select="." />
        </xsl:for-each>
        <xsl:if test="not(@*|*[not(*)])">
          <xsl:value-of select="normalize-space(text())" />
        </xsl:if>
      </xsl:attribute>
      <xsl:attribute name="NodeData">
        <xsl:value-of select="(@*|*[not(*)])[1]" />
      </xsl:attribute>
      <xsl:apply-templates select="*[*]" />
    </TreeNode>
  </xsl:template>
</xsl:stylesheet>
