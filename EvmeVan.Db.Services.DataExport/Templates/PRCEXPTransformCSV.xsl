<?xml version="1.0" encoding="utf-8"?>
<!-- CSV of one process result: header and one result line (see PRCTransformCommon.xsl), decimal comma -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="PRCTransformCommon.xsl"/>
  <xsl:variable name="part" select="'Res'"/>
  <xsl:variable name="dec" select="','"/>
</xsl:stylesheet>
