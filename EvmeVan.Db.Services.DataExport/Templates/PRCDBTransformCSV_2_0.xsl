<?xml version="1.0" encoding="utf-8"?>
<!-- CSV V2.0 of a query result: header and one line per result with tolerances, observers, parameters (see PRCTransformCommon.xsl), decimal comma -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="PRCTransformCommon.xsl"/>
  <xsl:variable name="part" select="'All'"/>
  <xsl:variable name="dec" select="','"/>
</xsl:stylesheet>
