<?xml version="1.0" encoding="utf-8"?>
<!-- QS-STAT line of one process result for QDASToolkit (see PRCTransformCommon.xsl) -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="PRCTransformCommon.xsl"/>
  <xsl:variable name="part" select="'QSS'"/>
  <xsl:variable name="dec" select="'.'"/>
</xsl:stylesheet>
