<?xml version="1.0" encoding="utf-8"?>
<!-- CSV of the observers of one process result, one line each (see PRCTransformCommon.xsl), decimal point -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="PRCTransformCommon.xsl"/>
  <xsl:variable name="part" select="'Obs'"/>
  <xsl:variable name="dec" select="'.'"/>
</xsl:stylesheet>
